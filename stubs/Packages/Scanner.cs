// Stand-in for the ZXing.Net.Mobile.Forms package, which no registry serves here: the scanner view
// hands on, as a ZXing.Net Result, the text that the phone stand-in's camera reads while it scans.
using System;
using System.Collections.Generic;
using Xamarin.Forms;
using ZXing;

namespace ZXing.Mobile
{
    public class MobileBarcodeScanningOptions
    {
        public List<BarcodeFormat> PossibleFormats { get; set; }

        public bool UseNativeScanning { get; set; }
    }
}

namespace ZXing.Net.Mobile.Forms
{
    using ZXing.Mobile;

    public class ZXingScannerView : View
    {
        public MobileBarcodeScanningOptions Options { get; set; }

        public bool IsScanning { get; set; }

        public bool IsAnalyzing { get; set; }

        public bool HasTorch => false;

        public bool IsTorchOn { get; set; }

        public event Action<Result> OnScanResult;

        /// <summary>
        /// Called by the camera with what it read; nothing is handed on while scanning is off.
        /// </summary>
        public void RaiseScanResult(Result result)
        {
            if (IsScanning)
                OnScanResult?.Invoke(result);
        }
    }

    public class ZXingDefaultOverlay : Grid
    {
        public string TopText { get; set; }

        public string BottomText { get; set; }

        public bool ShowFlashButton { get; set; }

        public event EventHandler FlashButtonClicked;
    }
}
