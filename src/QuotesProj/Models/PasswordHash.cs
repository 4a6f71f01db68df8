/*
 * Builds and checks stored password strings; checking rehashes the given password with the salt
 * read from the stored value and compares the two whole strings.
 */
using System;
using System.Security.Cryptography;

namespace QuotesProj.Models
{
    // Stored as "salt:hash" in Base64, the hash by PBKDF2.
    public static class PasswordHash
    {
        public static string Make(string password, string salt = null)
        {
            // A null salt draws a random 16-byte salt; a given salt makes the output repeatable
            // for the same password.
            using (var hash = salt == null ? new Rfc2898DeriveBytes(password, 16, 10000) : new Rfc2898DeriveBytes(password, Convert.FromBase64String(salt), 10000))
            {
                return Convert.ToBase64String(hash.Salt) + ":" + Convert.ToBase64String(hash.GetBytes(20));
            }
        }

        public static bool Matches(string password, string stored)
        {
            return password != null && stored.Equals(Make(password, stored.Split(':')[0]));
        }
    }
}
