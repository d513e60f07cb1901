/*
 * Two Xamarin.Forms helpers. HideableToolbarItem shows or hides itself by adding itself to, or
 * removing itself from, the ToolbarItems of the page in its Parent property whenever its bindable
 * IsVisible changes, plus one delayed sync after construction. OnPlatformList<T> exposes one
 * collection per platform. When the collection for the running Device.OS first changes, it copies
 * that collection's items into itself and then mirrors its later changes.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.Linq;
using System.Threading.Tasks;
using Xamarin.Forms;

namespace ValdeDor.Controls
{
    public class HideableToolbarItem: ToolbarItem
    {
        public HideableToolbarItem()
        {
            // Fire-and-forget: the constructor returns at once, and the first sync runs later on
            // the async continuation.
            InitVisibility();
        }

        private async void InitVisibility()
        {
            // The delay gives Parent and IsVisible time to be assigned after construction; if
            // Parent is still null afterwards, nothing happens until IsVisible changes again.
            await Task.Delay(100);
            OnIsVisibleChanged(this, false, this.IsVisible);
        }

        public ContentPage Parent { get; set; }

        public bool IsVisible
        {
            get { return (bool)GetValue(IsVisibleProperty); }
            set { SetValue(IsVisibleProperty, value); }
        }

        private static void OnIsVisibleChanged(BindableObject bindable, bool oldvalue, bool newvalue)
        {
            var item = bindable as HideableToolbarItem;

            if (item.Parent == null)
                return;

            var list = item.Parent.ToolbarItems;
            // The Contains checks make adds and removes idempotent, so repeating the same value
            // never duplicates the item or removes one that is absent.
            if (newvalue && !list.Contains(item))
                list.Add(item);
            else if (!newvalue && list.Contains(item))
                list.Remove(item);
        }

        /// <summary>
        /// Default false: an item whose IsVisible is never set is removed from its page by the
        /// delayed sync.
        /// </summary>
        public static BindableProperty IsVisibleProperty = BindableProperty.Create<HideableToolbarItem, bool>(o => o.IsVisible, false, BindingMode.TwoWay, null, OnIsVisibleChanged);
    } 
    public class OnPlatformList<T> : ObservableCollection<T>
    {
        private ObservableCollection<T> realData;

        public OnPlatformList()
        {
            iOS = new ObservableCollection<T>();
            Android = new ObservableCollection<T>();
            WinPhone = new ObservableCollection<T>();

            iOS.CollectionChanged += OnInitialize;
            Android.CollectionChanged += OnInitialize;
            WinPhone.CollectionChanged += OnInitialize;
        }

        public ObservableCollection<T> iOS { get; private set; }
        public ObservableCollection<T> Android { get; private set; }
        public ObservableCollection<T> WinPhone { get; private set; }

        private void OnInitialize(object sender, NotifyCollectionChangedEventArgs e)
        {
            var initialized = false;
            // Only the collection matching the running platform triggers setup; changes to the
            // other two are ignored. Example on Android: adding A to Android copies [A] here, and
            // a later B arrives through the mirror handler.
            if (Device.OS == TargetPlatform.iOS && sender == iOS)
            {
                Setup(iOS);
                initialized = true;
            }
            else if (Device.OS == TargetPlatform.Android && sender == Android)
            {
                Setup(Android);
                initialized = true;
            }
            else if (Device.OS == TargetPlatform.WinPhone && sender == WinPhone)
            {
                Setup(WinPhone);
                initialized = true;
            }

            // Unhooking all three makes setup run once; the mirror handler added in Setup stays
            // attached.
            if (initialized)
            {
                iOS.CollectionChanged -= OnInitialize;
                Android.CollectionChanged -= OnInitialize;
                WinPhone.CollectionChanged -= OnInitialize;
            }
        }

        private void Setup(ObservableCollection<T> data)
        {
            this.realData = data;
            foreach (var item in data)
            {
                Add(item);
            }

            data.CollectionChanged += (sender, e) =>
            {
                switch (e.Action)
                {
                    case NotifyCollectionChangedAction.Add:
                        foreach (T item in e.NewItems)
                        {
                            Add(item);
                        }
                        break;
                    case NotifyCollectionChangedAction.Remove:
                        foreach (T item in e.OldItems)
                        {
                            Remove(item);
                        }
                        break;
                    // Replace, Move and Reset rebuild this list from the source collection instead
                    // of patching it.
                    default:
                        Clear();
                        foreach (T item in realData)
                        {
                            Add(item);
                        }
                        break;
                }
            };
        }
    }

}
