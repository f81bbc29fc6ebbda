// Stand-in for the phone camera's QR scanner: returns the text the camera would have read, taken
// from the console's input; an empty line is a cancelled scan.
using System;
using System.Threading.Tasks;
using IxroLio.mobile;

namespace IxroLio.Phone
{
    class QrScanner : IQrScanner
    {
        public Task<string> Scan()
        {
            Console.Write("[camera] QR text: ");
            return Task.FromResult(Console.ReadLine());
        }
    }
}
