/*
 * Reads and writes the login token as a string.
 */
namespace Solleren.TSS.Models
{
    public interface ILoginToken
    {
        string Read();
        void Write(string loginToken);
    }
}
