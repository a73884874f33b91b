// Stand-in for the Z.ExtensionMethods package, which no registry here serves: only the string
// extensions this project calls. They stand in the global namespace, as FrmElreLin.cs calls Split
// without a using; the empty namespace below serves FrmElreLinSetting.cs's using.
using System;
using System.Security.Cryptography;
using System.Text;

public static class ZStringExtensions
{
    public static string[] Split(this string s, string separator, StringSplitOptions options)
    {
        return s.Split(new[] { separator }, options);
    }

    // The RSA key is kept in a key container named after the key, so that what one run encrypts
    // the next one decrypts.
    static RSACryptoServiceProvider Rsa(string key)
    {
        return new RSACryptoServiceProvider(new CspParameters { KeyContainerName = "ZExtensionMethods." + key });
    }

    public static string EncryptRSA(this string s, string key)
    {
        using (var rsa = Rsa(key))
            return Convert.ToBase64String(rsa.Encrypt(Encoding.UTF8.GetBytes(s), false));
    }

    public static string DecryptRSA(this string s, string key)
    {
        using (var rsa = Rsa(key))
            return Encoding.UTF8.GetString(rsa.Decrypt(Convert.FromBase64String(s), false));
    }
}

namespace Z.ExtensionMethods { }
