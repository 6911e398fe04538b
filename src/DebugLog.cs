/*
 * Sends every message or object to Unity's console at one of three severities (plain Log,
 * LogWarning or LogError) and passes the argument through unchanged. Apart from three methods, the
 * many names differ only in which of those three calls they make. LogDevWarning, LogDevObject and
 * LogDevText carry a Conditional attribute, so they are compiled out unless SB_DEVELOP is defined;
 * the rest log in every build. No state is held, so calls may come in any order.
 */
using System;
using System.Diagnostics;
using UnityEngine;

public class DebugLog
{
	/// <summary>
	/// The object goes to Unity as it is, and Unity does the string conversion.
	/// </summary>
	public static void LogObject(System.Object obj)
	{
	    UnityEngine.Debug.Log(obj);
	}

	public static void ReportError(String message)
	{
	    UnityEngine.Debug.LogError((System.Object) message);
	}

	public static void ReportWarning(String message)
	{
	    UnityEngine.Debug.LogWarning((System.Object) message);
	}

	public static void LogText(String message)
	{
	    UnityEngine.Debug.Log((System.Object) message);
	}

	public static void ReportErrorText(String message)
	{
	    UnityEngine.Debug.LogError((System.Object) message);
	}

	public static void LogTextEntry(String message)
	{
	    UnityEngine.Debug.Log((System.Object) message);
	}

	public static void ReportWarningText(String message)
	{
	    UnityEngine.Debug.LogWarning((System.Object) message);
	}

	public static void LogTextNotice(String message)
	{
	    UnityEngine.Debug.Log((System.Object) message);
	}

	public static void LogTextDetail(String message)
	{
	    UnityEngine.Debug.Log((System.Object) message);
	}

	public static void ReportErrorDetail(String message)
	{
	    UnityEngine.Debug.LogError((System.Object) message);
	}

	public static void LogObjectDetail(System.Object obj)
	{
	    UnityEngine.Debug.Log(obj);
	}

	public static void LogObjectNotice(System.Object obj)
	{
	    UnityEngine.Debug.Log(obj);
	}

	/// <summary>
	/// When SB_DEVELOP is not defined, the Conditional attribute removes each call site, including
	/// evaluation of its argument. Unlike the other warning methods, this one then emits nothing.
	/// </summary>
	[Conditional("SB_DEVELOP")]
	public static void LogDevWarning(String message)
	{
	    UnityEngine.Debug.LogWarning((System.Object) message);
	}

	public static void ReportErrorLine(String message)
	{
	    UnityEngine.Debug.LogError((System.Object) message);
	}

	public static void ReportErrorTrace(String message)
	{
	    UnityEngine.Debug.LogError((System.Object) message);
	}

	public static void LogTextTrace(String message)
	{
	    UnityEngine.Debug.Log((System.Object) message);
	}

	public static void ReportWarningLine(String message)
	{
	    UnityEngine.Debug.LogWarning((System.Object) message);
	}

	public static void ReportWarningTrace(String message)
	{
	    UnityEngine.Debug.LogWarning((System.Object) message);
	}

	public static void LogTextLine(String message)
	{
	    UnityEngine.Debug.Log((System.Object) message);
	}

	public static void LogObjectLine(System.Object obj)
	{
	    UnityEngine.Debug.Log(obj);
	}

	/// <summary>
	/// Removed at compile time in the same way as LogDevWarning, but logs an object at plain Log
	/// severity.
	/// </summary>
	[Conditional("SB_DEVELOP")]
	public static void LogDevObject(System.Object obj)
	{
	    UnityEngine.Debug.Log(obj);
	}

	public static void ReportWarningNote(String message)
	{
	    UnityEngine.Debug.LogWarning((System.Object) message);
	}

	public static void ReportErrorNote(String message)
	{
	    UnityEngine.Debug.LogError((System.Object) message);
	}

	public static void LogObjectNote(System.Object obj)
	{
	    UnityEngine.Debug.Log(obj);
	}

	public static void ReportErrorSummary(String message)
	{
	    UnityEngine.Debug.LogError((System.Object) message);
	}

	/// <summary>
	/// The text counterpart of LogDevObject. A build without SB_DEVELOP drops both the call and any
	/// string building in its argument.
	/// </summary>
	[Conditional("SB_DEVELOP")]
	public static void LogDevText(String message)
	{
	    UnityEngine.Debug.Log((System.Object) message);
	}

	public static void LogObjectSummary(System.Object obj)
	{
	    UnityEngine.Debug.Log(obj);
	}

	public static void LogTextSummary(String message)
	{
	    UnityEngine.Debug.Log((System.Object) message);
	}

	/// <summary>
	/// Has the same effect as LogText and the other plain text variants.
	/// </summary>
	public static void LogTextFooter(String message)
	{
	    UnityEngine.Debug.Log((System.Object) message);
	}
}
