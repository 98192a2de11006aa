/*
 * Names the three observer callbacks; OnNext, at 0, is the default.
 */
namespace UniRx
{
    public enum NotificationKind
    {
        OnNext,
        OnError,
        OnCompleted
    }
}
