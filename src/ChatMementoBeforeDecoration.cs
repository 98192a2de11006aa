/// <summary>
/// チャットを開く直前の状態を保持するメメント。
/// チャットから戻った時に元の状態へ戻すために使用する。
/// </summary>
public class ChatMementoBeforeDecoration
{
    private MementoInfo mementoInfo;

    public void SuspendBeforeChat(MementoInfo mementoInfo)
    {
       this.mementoInfo = mementoInfo;
    }

    /// <summary>
    /// Returns through the out parameter whatever SuspendBeforeChat last stored; before any call
    /// this is a default struct with both flags false.
    /// </summary>
    public void ResumeBeforeChat(out MementoInfo mementoInfo)
    {
        mementoInfo = this.mementoInfo;
    }

    public struct MementoInfo
    {
        public bool wasWebView;
        public bool wasSuspendTask;
    }
}
