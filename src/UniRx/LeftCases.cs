/*
 * Small UniRx enums; the three members of FrameCountType share names and values 0 to 2 with the
 * first three of MainThreadDispatchType.
 */
namespace UniRx
{
    public enum CountChangedStatus
    {
        Increment,
        Decrement,
        Empty,
        Max
    }

    public enum FrameCountType
    {
        Update,
        FixedUpdate,
        EndOfFrame
    }

    public enum MainThreadDispatchType
    {
        Update,
        FixedUpdate,
        EndOfFrame,
        GameObjectUpdate,
        LateUpdate
    }
}
