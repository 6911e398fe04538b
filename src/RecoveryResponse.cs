/*
 * Reads the recovery API result. Bind reads the top-level source first, then always creates a
 * UserInfo and binds it from "userInfo" only when that key is present. After Bind, m_UserInfo is
 * therefore never null, and m_StoneHeal stays 0 if either key is missing.
 */
using System;
using System.Collections.Generic;

/// <summary>
/// 回復(コンティニュー)APIの応答: 回復後のユーザー情報(回復に使う石の残り).
/// </summary>
public class RecoveryResponse : SettingsReader
{
	/// <summary>応答の userInfo.</summary>
	public class UserInfo : SettingsReader
	{
		public int m_StoneHeal;

		public UserInfo()
		{
		}

		public override void Bind(object source)
		{
			base.Bind(source);
			// A missing "stoneHeal" key leaves 0 rather than failing, so callers can read the
			// field unconditionally.
			m_StoneHeal = IsKeyPresent("stoneHeal") ? ReadValue<int>("stoneHeal") : 0;
		}
	}

	public UserInfo m_UserInfo;

	public RecoveryResponse()
	{
	}

	public RecoveryResponse(object result) : base(result)
	{
	}

	public override void Bind(object source)
	{
		base.Bind(source);
		// A fresh UserInfo is made on every Bind, so a rebind without "userInfo" resets the stone
		// count to 0 instead of keeping the old value.
		m_UserInfo = new UserInfo();
		if (IsKeyPresent("userInfo"))
		{
			m_UserInfo.Bind(ReadValue<object>("userInfo"));
		}
	}
}
