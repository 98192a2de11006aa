/*
 * Mock hooks: IMockData<T> receives data of type T; IMockInitializer sets mocks up.
 */
namespace Solleren.TSS.Models
{
    internal interface IMockData<T>
    {
        void SetData(T data);
    }

    public interface IMockInitializer
    {
        void InitializeMock();
    }
}
