using System.Threading.Tasks;

namespace IxroLio.mobile
{
    // The camera's QR scanner; the phone registers it with DependencyService. Null or empty text
    // is a cancelled scan.
    public interface IQrScanner
    {
        Task<string> Scan();
    }
}
