/*
 * Persists a login token on Android through the plugin activity's ReadLoginToken and
 * WriteLoginToken calls. When those return nothing or report failure, it falls back to a UTF-8
 * file at the temporary cache path with "LoginToken.dat" appended. Both methods build the same
 * path, so a token saved by the write fallback is what the read fallback finds.
 */
using UnityEngine;
using Solleren.TSS.Models;

public class AndroidLoginTokenReader : AndroidControllerBase, ILoginToken
{
    public string Read()
    {
        string readStr = string.Empty;

        using (var unityActivity = getPluginActivityInstance())
        {
            readStr = unityActivity.Call<string>("ReadLoginToken");
        }
        // A null or empty plugin result sends Read to the file. A missing or unreadable file is
        // only logged, and the empty string is returned.
        if (string.IsNullOrEmpty(readStr))
        {
            try
            {
               using (System.IO.FileStream fs = System.IO.File.OpenRead(Application.temporaryCachePath + "LoginToken.dat"))
                using (System.IO.StreamReader sr = new System.IO.StreamReader(fs, System.Text.Encoding.UTF8))
                {
                    readStr = sr.ReadToEnd();
                }
            }
            catch
            {
                Debug.Log("AndroidLoginTokenReader: Read Error");
            }
        }

        return readStr;
    }

    public void Write(string loginToken)
    {
        using (var unityActivity = getPluginActivityInstance())
        {
            // The file is written only when the plugin returns false. FileMode.Create replaces any
            // earlier token, and errors are logged without reaching the caller.
            if (!unityActivity.Call<bool>("WriteLoginToken", loginToken))
            {
                try
                {
                    using (System.IO.FileStream fs = System.IO.File.Open(Application.temporaryCachePath + "LoginToken.dat",
                        System.IO.FileMode.Create,
                        System.IO.FileAccess.Write,
                        System.IO.FileShare.None))
                    using (System.IO.StreamWriter sw = new System.IO.StreamWriter(fs, System.Text.Encoding.UTF8))
                    {
                        sw.Write(loginToken);
                    }
                }
                catch
                {
                    Debug.Log("AndroidLoginTokenReader: Write Error");
                }
            }
        }
    }
}
