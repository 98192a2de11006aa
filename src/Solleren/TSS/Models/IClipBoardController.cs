/*
 * Exposes only a setter for Text, so callers can write but not read.
 */
namespace Solleren.TSS.Models
{
    public interface IClipBoardController
    {
        string Text { set; }
    }
}
