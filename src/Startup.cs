/*
 * Boot entry point that hides the front overlay, initializes the session and master data, chooses
 * the server environment and loads the Boot scene, first asking the server for review status when
 * needed.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;

using Elnotec;

public class Startup:MonoBehaviour
{
	#region フィールド
	[SerializeField] private	ServerEnvironment	serverCd;	// サーバー情報
	#endregion	フィールド

	void	Start()
	{
		OverlayController.FrontVisibility	= OverlayController.OverlayVisibility.Hidden;
		OverlayController.BackVisibility	= OverlayController.OverlayVisibility.Visible;

		UserSession.Initialize();
		UserSession.GetMaster().Initialize();
		
		// The Inspector value is applied before SetSaveIndex and the develop-only master file
		// creation run.
		UserSession.CurrentEnvironment	= serverCd;
		
		UserSession.SetSaveIndex();
		
		if( UserSession.IsDevelop() ) {
			UserSession.CreateMasterFile();
		}
		
		// 審査サーバーの場合は審査状態を確認する
		if( serverCd == ServerEnvironment.InReview ) {
			ReviewState	opt	= UserSession.GetPlayerPrefs().Status;
			if( opt == ReviewState.InReview ) {
				CallCheckInReviewApi();
			}
			else {
				// The saved status is no longer in review, so the build boots against Release
				// without calling the API.
				UserSession.CurrentEnvironment	= ServerEnvironment.Release;
				OnBoot();
			}
		}
		else {
			OnBoot();
		}
	}
	
	public	void	OnBoot()
	{
		ApplicationHelper.LoadScene( "Boot" );
	}
	
	// 審査中チェックAPI
	void	CallCheckInReviewApi()
	{
		// Release is set before the request is sent, and the callback switches to InReview only
		// when in_review_status is 1.
		UserSession.CurrentEnvironment	= ServerEnvironment.Release;
		
		Hashtable	args	= new Hashtable();
		args[ "userID" ]		= UserSession.CurrentSession;
		args[ "appVersion" ]	= GameConfig.GetVersionString();
		args[ "deviceCode" ]	= GameConfig.SharedValue;
		Api.Request(
			"common/checkInReview",
			args,
			result =>
			{
				SettingsReader	reader		= new SettingsReader( result );
				uint			flag		= reader.ReadValue<uint>( "in_review_status" );
				UserSession.SetReviewStatus( flag );
				if( flag == 1 ) {
					UserSession.CurrentEnvironment	= ServerEnvironment.InReview;
				}
				else {
					UserSession.CurrentEnvironment	= ServerEnvironment.Release;
				}
				
				OnBoot();
			},
			WaitCheckInReview,
			false
		);
	}
	
	IEnumerator	WaitCheckInReview()
	{
		// Passed to Api.Request as the wait routine and finishes at once.
		yield break;
	}
}
