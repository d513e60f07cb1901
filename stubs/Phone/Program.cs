// Stand-in for the phone, as a console program: it starts the app and reads one command a line
// from standard input until quit or the end of the input.
using System;

namespace ValdeDor.Phone
{
    public static class Program
    {
        public static void Main()
        {
            Console.OutputEncoding = System.Text.Encoding.UTF8;
            var phone = new Phone();
            string line;
            while ((line = Console.ReadLine()) != null)
            {
                if (string.IsNullOrWhiteSpace(line))
                    continue;
                Console.WriteLine("> " + line.Trim());
                if (line.Trim().Equals("quit", StringComparison.OrdinalIgnoreCase))
                    break;
                try
                {
                    phone.Execute(line.Trim());
                }
                catch (Exception e)
                {
                    Console.WriteLine("[phone] " + e.Message);
                }
            }
            phone.Dispose();
        }
    }
}
