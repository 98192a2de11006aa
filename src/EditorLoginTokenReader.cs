/*
 * Saves a login token string to a UTF-8 text file under Unity's temporary cache path and reads it
 * back. Read and Write use the same file name, and neither lets an I/O exception escape.
 */
using Solleren.TSS.Models;

using UnityEngine;

using System.IO;
using System.Text;

public class EditorLoginTokenReader : ILoginToken
{
    /// <summary>
    /// ログインべカンのデフォルトコンストラクタ
    /// </summary>
    public EditorLoginTokenReader()
    {
    }

    /// <summary>
    /// ログインベカンの取得
    /// </summary>
    public string Read()
    {
        try
        {
            using (var reader = new StreamReader(File.OpenRead(Application.temporaryCachePath + "LoginToken.dat"), Encoding.UTF8))
            {
                var ret = reader.ReadToEnd();
                return ret;
            }
        }
        catch
        {
            // Any failure, including a file that was never written, is only logged and becomes an
            // empty string.
            UnityEngine.Debug.Log("Read Error");
            return string.Empty;
        }
    }

    //ログインベカンの保存
    public void Write(string loginToken)
    {
        try
        {
            // FileMode.Create truncates an existing file, so each write replaces the previous
            // token entirely.
            using (var writer = new StreamWriter(File.Open(Application.temporaryCachePath + "LoginToken.dat", FileMode.Create, FileAccess.Write, FileShare.None), Encoding.UTF8))
            {
                writer.Write(loginToken);
            }
        }
        catch
        {
            UnityEngine.Debug.Log("Write Error");
        }
    }
}
