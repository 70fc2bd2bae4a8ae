/*
 * Exposes one instance method that reports a string's length.
 */
namespace SSLValidateLibrary
{
    public class SSLValidateClass
    {
        public int GetStrLength(string str)
        {
            // Counts UTF-16 code units; a null argument throws NullReferenceException.
            return str.Length;
        }
    }
}
