/*
 * Forwards screen views, events and errors to GoogleAnalyticsV4 through one shared GoogleAnalytics
 * object, catching and logging any exception so analytics failures never reach the caller.
 * LogEvent turns an EventActionType into its display text through EventAction's static table
 * before sending. MonoPInvokeCallbackAttribute is an empty attribute declared alongside them.
 */
using System;
using UnityEngine;


/// <summary>
/// Carries no data: the constructor ignores its Type argument.
/// </summary>
public sealed class MonoPInvokeCallbackAttribute : System.Attribute
{
	public MonoPInvokeCallbackAttribute(Type type)
	{
	}
}

//should simply have an instance of google analytics 
public class GoogleAnalytics
{
	/// <summary>
	/// Created when the class is first used, so getInstance normally returns this same object
	/// rather than building a new one.
	/// </summary>
	private static GoogleAnalytics _ins = new GoogleAnalytics();
	private GoogleAnalyticsV4 analytics;
	
	public GoogleAnalytics()
	{
		analytics = GoogleAnalyticsV4.getInstance();
		
		if (analytics == null)
		{
			Debug.Log("Analytics is Null.");
		}
	}
	
	public static GoogleAnalytics getInstance()
	{
		if ( _ins == null )
			_ins = new GoogleAnalytics();
		if ( _ins == null )
			Debug.Log ( "Help analytics is null" );
		return _ins;
	}
	
	public void StartSession()
	{
		checkNull();
		try
		{
			analytics.StartSession();
		}
		catch ( Exception e )
		{
			Debug.LogError ( e );
		}
	}
	
	public void LogException ( string exceptionDescription, bool isFatal = false )
	{
		checkNull();
		try
		{
			analytics.LogException (exceptionDescription, isFatal);
		}
		catch ( Exception e )
		{
			Debug.LogError ( e );
		}
	}
	
	public void LogScreen ( Control.Screens screen )
	{
		checkNull();
		
		try
		{
			analytics.LogScreen ( screen.ToString() );
		}
		catch ( Exception e )
		{
			Debug.LogError ( e );
		}
	}
	
	public void LogEvent( EventCategory category, EventActionType actionType, string label="", long value = 0)
	{
		checkNull();
		try
		{
			// The enum name becomes the category and the action text comes from EventAction's
			// table, e.g. CLICK is sent as "Button Click"; an unlisted type sends a null action.
			analytics.LogEvent( category.ToString (), EventAction.ActionMessage(actionType), label, value);
		}
		catch ( Exception e)
		{
			Debug.LogError( e );
		}
	}
	
	/// <summary>
	/// Called first by every logging method so that a GoogleAnalyticsV4 instance missing at
	/// construction is fetched again; if it is still null, the forwarded call throws a
	/// NullReferenceException that the caller's catch logs.
	/// </summary>
	private void checkNull()
	{
		if (analytics == null)
		{
			analytics = GoogleAnalyticsV4.getInstance();
		}
	}
}

public class EventAction
{
	/// <summary>
	/// Lookup table from action type to the text sent to analytics; a type with no entry here
	/// yields null from ActionMessage.
	/// </summary>
	private static EventAction[] eventActions = new EventAction[]
	{
		new EventAction ( EventActionType.CLICK, "Button Click" ),
		new EventAction ( EventActionType.GAME_BEGIN, "Game Begin" ),
		new EventAction ( EventActionType.GAME_END, "Game End" ),
		new EventAction ( EventActionType.GAME_QUIT, "Game Quit" ),
		new EventAction ( EventActionType.CLICK_PIECE, "Board Piece Click" ),
		new EventAction ( EventActionType.MOVE_PIECE, "Board Piece Move" ),
		new EventAction ( EventActionType.OVERTIME, "Player Enter Overtime" ),
		new EventAction ( EventActionType.UNDO_ACTION, "Player Undo Action" ),
		new EventAction ( EventActionType.TOGGLE_MUSIC, "Toggle Music" ),
		new EventAction ( EventActionType.TOGGLE_SOUND, "Toggle Sound" ),
		new EventAction ( EventActionType.TOGGLE_SPEED, "Toggle Speed" ),
		new EventAction ( EventActionType.CHANGE_NAME, "Name Change" ),
		new EventAction ( EventActionType.CHANGE_AVATAR, "Avatar Change" ),
		new EventAction ( EventActionType.SELECT_TABLE, "Table Select" ),
		new EventAction ( EventActionType.ADJUST_MONEY, "Table Adjust Money" ),
		new EventAction ( EventActionType.PLAY_TABLE, "Table Play" ),
		new EventAction ( EventActionType.LOAD_AD, "Advertisement Load" ),
		new EventAction ( EventActionType.SHOW_AD, "Advertisement Show" ),
		new EventAction ( EventActionType.SHOW_BONUS, "Daily Bonus Show" ),
		new EventAction ( EventActionType.ACCEPT_BONUS, "Daily Bonus Accept" ),
		new EventAction ( EventActionType.SHOW_POPUP_MESSAGE, "Show Popup Message" ),
		new EventAction ( EventActionType.SHOW_POPUP_TABLE_ADJUSTER, "Show Popup Table Adjuster" ),
		new EventAction ( EventActionType.SHOW_QUIT_MESSAGE, "Show Quit Message" ),
		new EventAction ( EventActionType.SHOW_POPUP_ENDGAME_RESULT, "Show End Game Results" ),
	};
	
	private EventActionType type;
	private string message;
	
	public EventAction (  EventActionType type, string message )
	{
		this.type = type;
		this.message = message;
	}
	
	/// <summary>
	/// Linear search over the table, returning the first matching entry's message, or null when the
	/// type is not listed.
	/// </summary>
	public static string ActionMessage ( EventActionType type )
	{
		foreach ( EventAction act in eventActions)
		{
			if (type == act.type)
			{
				return act.message;
			}
		}
		
		return null;
	}
}
