/*
 * Reads and writes the system clipboard through Unity's non-public static
 * GUIUtility.systemCopyBuffer property, which is found once by reflection and then cached.
 */
using UnityEngine;
using System.Reflection;

public class ClipboardHelper
{
	private static PropertyInfo m_systemCopyBufferProperty = null;
	
	private static PropertyInfo GetSystemCopyBufferProperty()
	{
		if (m_systemCopyBufferProperty == null)
		{
			System.Type T = typeof(GUIUtility);
			m_systemCopyBufferProperty = T.GetProperty("systemCopyBuffer", BindingFlags.Static | BindingFlags.NonPublic);
			// Throws instead of returning null, so a missing property fails at the first clipboard
			// access.
			if (m_systemCopyBufferProperty == null)
				throw new System.Exception("Can't access internal member 'GUIUtility.systemCopyBuffer' it may have been removed / renamed");
		}
		
		return m_systemCopyBufferProperty;
	}
	
	public static string clipBoard
	{
		get
		{
			PropertyInfo P = GetSystemCopyBufferProperty();
			return (string)P.GetValue(null, null);
		}
		set
		{
			PropertyInfo P = GetSystemCopyBufferProperty();
			P.SetValue(null, value, null);
		}
	}
}
