/*
 * Turns text into Base64 of its UTF-8 bytes and back, so "123456" becomes "MTIzNDU2"; decoding
 * text that is not Base64 throws FormatException.
 */
using System;
using System.Text;
namespace WelneLor
{
    /// <summary>
    /// 密码编码：sysuser.userpassword 存 UTF-8 字节的 Base64
    /// </summary>
    public class Mydes
    {
        public string EncodeBase64(string source)
        {
            return Convert.ToBase64String(Encoding.UTF8.GetBytes(source));
        }

        public string DecodeBase64(string result)
        {
            return Encoding.UTF8.GetString(Convert.FromBase64String(result));
        }
    }
}
