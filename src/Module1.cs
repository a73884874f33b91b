#nullable disable

#pragma warning disable

/// <summary>
/// XORs each character with the key's low 16 bits; applying it twice restores the input.
/// </summary>
public static class Module1
{
    public static string SERT(string s, int key) { char[] ch = s.ToCharArray(); for (int i = 0; i < ch.Length; i++) { ch[i] = (char)(ch[i] ^ key); } return new string(ch); }
}

#nullable restore
#pragma warning restore
