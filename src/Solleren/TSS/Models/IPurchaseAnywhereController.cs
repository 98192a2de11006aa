/*
 * Open and Close for a purchase window reachable from anywhere.
 */
namespace Solleren.TSS.Models
{
    public interface IPurchaseAnywhereController
    {
        void Open();
        void Close();
    }
}
