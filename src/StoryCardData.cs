/// <summary>
/// Read-only story card entry; every property has a private setter, so values change only when
/// Bind reloads them from a source record.
/// </summary>
public class StoryCardData : SettingsReader
{
	#region Fields
	private uint storyId;
	private string name;
	private bool isOpen;
	private string necessaryPersonal;
	private int number;
	private string listImage;
	private bool isNew;
	#endregion

	#region Constructor
	public StoryCardData()
	{
	}

	/// <summary>
	/// Passes source to the base constructor, then loads every property from it through Bind; the
	/// parameterless constructor leaves all fields at their defaults (0, null, false).
	/// </summary>
	public StoryCardData( object source ) : base( source )
	{
		Bind( source );
	}
	#endregion

	#region Properties
	public uint StoryId
	{
		get
		{
			return storyId;
		}
		private set
		{
			storyId = value;
		}
	}

	public string Name
	{
		get
		{
			return name;
		}
		private set
		{
			name = value;
		}
	}

	public bool IsOpen
	{
		get
		{
			return isOpen;
		}
		private set
		{
			isOpen = value;
		}
	}

	public string NecessaryPersonal
	{
		get
		{
			return necessaryPersonal;
		}
		private set
		{
			necessaryPersonal = value;
		}
	}

	public int Number
	{
		get
		{
			return number;
		}
		private set
		{
			number = value;
		}
	}

	public string ListImage
	{
		get
		{
			return listImage;
		}
		private set
		{
			listImage = value;
		}
	}

	public bool IsNew
	{
		get
		{
			return isNew;
		}
		private set
		{
			isNew = value;
		}
	}
	#endregion

	#region Methods: Getters
	/// <summary>
	/// GetStoryId and ReadStoryId return the same field, so both reflect the most recent Bind.
	/// </summary>
	public uint GetStoryId()
	{
		return storyId;
	}

	public uint ReadStoryId()
	{
		return storyId;
	}

	public string ReadName()
	{
		return name;
	}

	/// <summary>
	/// GetIsOpen and ReadIsOpenFlag both return isOpen, which Bind fills from IsHidden on
	/// "open_flg".
	/// </summary>
	public bool GetIsOpen()
	{
		return isOpen;
	}

	public bool ReadIsOpenFlag()
	{
		return isOpen;
	}

	public int GetNumber()
	{
		return number;
	}

	public int ReadNumber()
	{
		return number;
	}

	/// <summary>
	/// The four isNew readers all return the same field set by the last Bind.
	/// </summary>
	public bool ReadIsNewFlag()
	{
		return isNew;
	}

	public bool ReadIsNewStatus()
	{
		return isNew;
	}

	public bool ReadIsNewCache()
	{
		return isNew;
	}

	public bool ReadIsNewLatched()
	{
		return isNew;
	}
	#endregion

	#region Methods: Loading
	/// <summary>
	/// Runs base.Bind first, then reads each property by its source key with a typed ReadValue,
	/// such as "mst_card_story_id" as a uint and "card_story_number" as an int. The two flags
	/// instead come from IsHidden on "open_flg" and "new_flg".
	/// </summary>
	public override void Bind( object source )
	{
		base.Bind( source );
		StoryId = this.ReadValue<uint>( "mst_card_story_id" );
		Name = this.ReadValue<string>( "card_story_name" );
		IsOpen = IsHidden( "open_flg" );
		NecessaryPersonal = this.ReadValue<string>( "necessary_personal" );
		Number = this.ReadValue<int>( "card_story_number" );
		ListImage = this.ReadValue<string>( "list_image" );
		IsNew = IsHidden( "new_flg" );
	}
	#endregion
}
