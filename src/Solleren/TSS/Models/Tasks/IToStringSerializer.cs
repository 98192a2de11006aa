namespace Solleren.TSS.Models.Tasks
{
    /// <summary>
    /// 文字列の変換を定義する汎用的なインターフェース
    /// </summary>
    /// <typeparam name="T">文字列に変換する型</typeparam>
    public interface IToStringSerializer<T>
    {
        /// <summary>
        /// オブジェクトから文字列に変換する
        /// </summary>
        /// <param name="value">文字列に変換するオブジェクト</param>
        /// <returns>value の文字列表現</returns>
        string ToString(T value);

        /// <summary>
        /// 文字列からオブジェクトを解析する
        /// </summary>
        /// <param name="serialized">元のデータ</param>
        /// <returns>指定した文字列を型Tに解析した結果の型Tのオブジェクト</returns>
        T Parse(string serialized);
    }
}
