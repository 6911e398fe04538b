/*
 * Maps one story event's settings, read by key from a source object, into properties that only
 * Bind sets, after the base class has bound that source.
 */
using System;

public class StoryEventRecord : SettingsReader
{
  public uint EventStoryId { get; private set; }
  public string Description { get; private set; }
  public uint StoryId { get; private set; }
  public string BackgroundImage { get; private set; }
  public string ListImage { get; private set; }
  public string Title { get; private set; }
  public string SubTitle { get; private set; }
  public DateTime StartTime { get; private set; }
  public DateTime EndTime { get; private set; }
  public bool IsNew { get; private set; }

  public override void Bind(object source)
  {
    // Runs first, so the ReadValue calls below happen after the base class has taken the source.
    base.Bind(source);

    // Each property is read from one named key, and key and property names differ, e.g. Title
    // comes from "story_title".
    this.EventStoryId = this.ReadValue<uint>("mst_event_story_id");
    this.Description = this.ReadValue<string>("event_desc");
    this.StoryId = this.ReadValue<uint>("story_id");
    this.BackgroundImage = this.ReadValue<string>("background_image");
    this.ListImage = this.ReadValue<string>("list_image");
    this.Title = this.ReadValue<string>("story_title");
    this.SubTitle = this.ReadValue<string>("story_sub_title");
    this.StartTime = this.ReadValue<DateTime>("start_time");
    this.EndTime = this.ReadValue<DateTime>("end_time");
    this.IsNew = this.IsHidden("new_flg");
  }

  /// <summary>
  /// Leaves every property at its default until Bind is called.
  /// </summary>
  public StoryEventRecord()
  {
  }
  
  public StoryEventRecord(object source) : base(source)
  {
  }
}
