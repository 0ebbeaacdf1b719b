// Stand-in for the NativeShare plugin: Share hands the file, text and title to the device's share
// sheet; here the sheet is a list that keeps what was shared, in order.
using System.Collections.Generic;

public class NativeShare
{
	public static readonly List<NativeShare> Shared = new List<NativeShare>();

	public readonly List<string> Files = new List<string>();
	public string Text { get; private set; } = "";
	public string Title { get; private set; } = "";

	public NativeShare AddFile(string filePath)
	{
		Files.Add(filePath);
		return this;
	}

	public NativeShare SetText(string text)
	{
		Text = text;
		return this;
	}

	public NativeShare SetTitle(string title)
	{
		Title = title;
		return this;
	}

	public void Share() => Shared.Add(this);
}
