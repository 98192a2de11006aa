/*
 * Wraps PlayerPrefs so callers can store bools, dates and dictionaries besides the native strings,
 * ints and floats. Bools are stored as the ints 1 and 0, dates as the decimal text of
 * DateTime.ToBinary, and dictionaries as Base64 text of a BinaryFormatter stream. Reads that
 * cannot decode log a warning and return the given default or an empty dictionary. Save asks
 * PlayerPrefs to write pending changes to disk.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;

public static class PlayerPrefsUtil
{
    static public void SetString( string key, string value )
    {
        PlayerPrefs.SetString( key, value );
    }


    static public string GetString( string key, string defaultValue )
    {
        return PlayerPrefs.GetString( key, defaultValue );
    }


    static public void SetInt( string key, int value )
    {
        PlayerPrefs.SetInt( key, value );
    }


    static public int GetInt( string key, int defaultValue )
    {
        return PlayerPrefs.GetInt( key, defaultValue );
    }


    static public void SetFloat( string key, float value )
    {
        PlayerPrefs.SetFloat( key, value );
    }


    static public float GetFloat( string key, float defaultValue )
    {
        return PlayerPrefs.GetFloat( key, defaultValue );
    }

    static public void SetBool( string key, bool state )
    {
        PlayerPrefs.SetInt( key, ( state == true ) ? 1 : 0 );
    }

    static public bool GetBool( string key )
    {
        // A missing key reads as 0, so this returns false; any stored int other than 1 also counts
        // as false.
        return PlayerPrefs.GetInt( key ) == 1;
    }

    static public bool GetBool( string key, bool defaultValue )
    {
        // HasKey lets a missing key return defaultValue instead of false.
        if( PlayerPrefs.HasKey( key ) == true )
        {
            return PlayerPrefs.GetInt( key ) == 1;
        }

        return defaultValue;
    }


    static public void SetDate( string key, DateTime dt )
    {
        PlayerPrefs.SetString( key, dt.ToBinary().ToString() );
    }


    static public DateTime GetDate( string key, DateTime dafaultValue )
    {
        // A missing key yields text that cannot parse, so the read falls through to the warning
        // and returns dafaultValue.
        string value = PlayerPrefs.GetString( key, "empty" );
        long binary = 0;

        if( !long.TryParse( value, out binary ) )
        {
            Debug.LogWarning( string.Format( "Parse error: {0}={1}", key, value ) );
            return dafaultValue;
        }

        DateTime dt;

		try
		{
        	// FromBinary can throw when the stored value is out of range; that case also yields
        	// dafaultValue.
        	dt = DateTime.FromBinary( binary );
		}
		catch(Exception err)
		{
			Debug.LogWarning(err.Message);
			dt = dafaultValue;
		}

        return dt;
    }


    static public void SetDictionary<T, U>( string key, Dictionary<T, U> dic )
    {
        try
        {
            var bf = new BinaryFormatter();

            using( var ms = new MemoryStream() )
            {
                bf.Serialize( ms, dic );
                var encodedStr = Convert.ToBase64String( ms.GetBuffer() );
                PlayerPrefs.SetString( key, encodedStr );
            }
        }
        catch( Exception ex )
        {
            Debug.LogWarning( ex.Message );
        }
    }


	static public Dictionary<T, U> GetDictionary<T, U>( string key )
	{
		var value = PlayerPrefs.GetString( key, String.Empty );
		
		if(string.IsNullOrEmpty(value))
		{
			// A missing or empty key gives a new empty dictionary rather than null.
			return new Dictionary<T, U>();
		}
		
		try
		{
			var bf = new BinaryFormatter();

            using( var ms = new MemoryStream( Convert.FromBase64String( value ) ) )
			{
				var dic = (Dictionary<T, U>)bf.Deserialize( ms );
				return dic;
			}
		}
		catch( Exception ex )
		{
			// Bad Base64, a failed deserialization or a cast to different type arguments all end
			// here with an empty dictionary.
			Debug.LogWarning( ex.Message );
			return new Dictionary<T, U>();
		}
	}
	
    static public void Save()
    {
        PlayerPrefs.Save();
    }
}
