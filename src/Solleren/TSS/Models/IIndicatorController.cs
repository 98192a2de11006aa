namespace Solleren.TSS.Models
{
    /// <summary>
    /// ローディング表示に使われるメソッドだけをまとめているインターフェース
    /// </summary>
    public interface IIndicatorController
    {
        /// <summary>
        /// インジケータをつける
        /// </summary>
        void BeginIndicator();

        /// <summary>
        /// インジケータをとる
        /// </summary>
        void EndIndicator();
    }
}
