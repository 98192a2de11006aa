/*
 * Static memory and device-name queries; as written, each method returns a fixed value instead of
 * querying the device.
 */
using UnityEngine;
using System;

namespace Solleren.NativeCodes
{
	public class SystemBinding
	{
		static IntPtr AndroidSystemBindingClass;
		static int mid_AndroidSystemBindingClass;
		static int mid_GetMemoryUsage;
		static int mid_GetAvailMemory;

		static public UInt32 GetMemoryUsage ()
		{
			return 0;
		}

		static public UInt32 GetAvailMemory ()
		{
			return 1047527424;
		}
		
		static public UInt32 GetUnusedMemory ()
		{
			return 1047527424;
		}
		
		static public UInt32 GetMemorySize ()
		{
			return 1047527424;
		}

		/// <summary>
		/// MemoryUsageDisplay shows this value as its device name.
		/// </summary>
		static public string GetDeviceName ()
		{
			return "ANDROID";
		}
	}
}
