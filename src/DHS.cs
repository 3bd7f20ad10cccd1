using System.Linq;
using System.Security.Cryptography;
using System.Text;

/// <summary>
/// Checks the registration id that the score server gave: the machine address followed by the
/// lowercase hex MD5 of the email.
/// </summary>
public class DHS
{
    public static int getMac(string id, string machine, string email)
    {
        var hash = MD5.HashData(Encoding.UTF8.GetBytes(email ?? ""));
        var expected = machine + string.Concat(hash.Select(b => b.ToString("x2")));
        return id == expected ? 1 : 0;
    }
}
