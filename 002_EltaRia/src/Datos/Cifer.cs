/*
 * Turns text or files into ciphertext with Rijndael using a key and IV derived from a password,
 * and turns Base64 ciphertext back into text. Each method rebuilds the same key material from the
 * password alone, so a string from EncryptString decrypts only through DecryptString with the
 * identical password. Strings are encoded as UTF-16 before encryption and decoded the same way
 * after. EncryptFile writes raw ciphertext to disk with no Base64 step.
 */
using System;
using System.Linq;
using System.Text;
using System.IO;
using System.Security.Cryptography;
using System.Windows.Forms;

namespace EltaRia.Datos
{
    public class Cifer
    {
        public static string EncryptString(string InputText, string Password)
        {
            RijndaelManaged RijndaelCipher = new RijndaelManaged();
            byte[] PlainText = System.Text.Encoding.Unicode.GetBytes(InputText);
            // The salt is the ASCII digits of the password's length: a 7-character password gives
            // the one-byte salt "7", and a 12-character one gives "12".
            byte[] Salt = Encoding.ASCII.GetBytes(Password.Length.ToString());
            PasswordDeriveBytes SecurityKey = new PasswordDeriveBytes(Password, Salt);
            // Arguments are evaluated left to right, so the key is the first 32 derived bytes and
            // the IV the next 16; swapping the calls would make existing ciphertext unreadable.
            ICryptoTransform Encryptor = RijndaelCipher.CreateEncryptor(SecurityKey.GetBytes(32), SecurityKey.GetBytes(16));
            MemoryStream memoryStream = new MemoryStream();
            CryptoStream cryptoStream = new CryptoStream(memoryStream, Encryptor, CryptoStreamMode.Write);
            cryptoStream.Write(PlainText, 0, PlainText.Length);
            // Without this the final padded block stays inside the transform, and ToArray would
            // miss the tail.
            cryptoStream.FlushFinalBlock();
            byte[] CipherBytes = memoryStream.ToArray();
            memoryStream.Close();
            cryptoStream.Close();
            string EncryptedData = Convert.ToBase64String(CipherBytes);
            return EncryptedData;
        }

        public static string DecryptString(string InputText, string Password)
        {
            RijndaelManaged RijndaelCipher = new RijndaelManaged();
            byte[] EncryptedData = System.Convert.FromBase64String(InputText);
            byte[] Salt = System.Text.Encoding.ASCII.GetBytes(Password.Length.ToString());
            PasswordDeriveBytes SecurityKey = new PasswordDeriveBytes(Password, Salt);
            ICryptoTransform Decryptor = RijndaelCipher.CreateDecryptor(SecurityKey.GetBytes(32), SecurityKey.GetBytes(16));
            MemoryStream memoryStream = new MemoryStream(EncryptedData);
            CryptoStream cryptoStream = new CryptoStream(memoryStream, Decryptor, CryptoStreamMode.Read);
            // Padding only ever adds bytes, so the plaintext always fits in a buffer the size of
            // the ciphertext. The loop is needed because Read may return fewer bytes than asked.
            byte[] PlainText = new byte[EncryptedData.Length];
            int DecryptedCount = 0, ReadCount;
            while ((ReadCount = cryptoStream.Read(PlainText, DecryptedCount, PlainText.Length - DecryptedCount)) > 0) DecryptedCount += ReadCount;
            memoryStream.Close();
            cryptoStream.Close();
            // Only the DecryptedCount bytes actually produced are decoded, leaving the buffer's
            // unused zero tail out of the string.
            string DecryptedData = Encoding.Unicode.GetString(PlainText, 0, DecryptedCount);
            return DecryptedData;
        }

        public static void EncryptFile(string FileLocation, string FileDestination, string Password)
        {
            RijndaelManaged RijndaelCipher = new RijndaelManaged();
            FileStream fsIn = new FileStream(FileLocation, FileMode.Open, FileAccess.Read);
            FileStream fsOut = new FileStream(FileDestination, FileMode.Create, FileAccess.Write);
            byte[] Salt = Encoding.ASCII.GetBytes(Password.Length.ToString());
            PasswordDeriveBytes SecurityKey = new PasswordDeriveBytes(Password, Salt);
            ICryptoTransform Encryptor = RijndaelCipher.CreateEncryptor(SecurityKey.GetBytes(32), SecurityKey.GetBytes(16));
            CryptoStream cs = new CryptoStream(fsOut, Encryptor, CryptoStreamMode.Write);
            int data;
            // The stacked usings dispose the CryptoStream first, writing its final padded block
            // into fsOut before that file is closed.
            using (fsIn)
            using (fsOut)
            using (cs)
                while ((data = fsIn.ReadByte()) != -1) cs.WriteByte((byte)data);
            cs.Close();
            fsIn.Close();
            fsOut.Close();
        }
    }
}
