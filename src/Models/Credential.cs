/*
 * Credential parsed from a scanned QR; Functions.GetToken takes its Id and Secret.
 */
namespace IxroLio.mobile.Models
{
    public class Credential
    {
        public string UserName { get; set; }
        public string TerminalName { get; set; }
        public int Id { get; set; }
        public int Secret { get; set; }
    }
}
