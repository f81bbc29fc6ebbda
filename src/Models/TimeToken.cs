/*
 * Result of Functions.GetToken; HomeViewModel shows only its Token string.
 */
namespace IxroLio.mobile.Models
{
    public class TimeToken
    {
        public string Code { get; set; }
        public string Token { get; set; }
        public string Time { get; set; }
    }
}
