using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Elnotec;

/// <summary>
/// The player's session, shared by the whole game: who is logged in (CurrentSession, UserId,
/// names), the server environment, the user's data from the server (stamina, BP, stones, items,
/// cards, decks), the master data holder, the local save files (PreferenceStore) and the
/// review state. Everything is static; the single instance (instance) holds what the menus read
/// as instance data.
/// </summary>
public partial class UserSession
{
	public static UserSession instance = new UserSession();
}
