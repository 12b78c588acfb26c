/*
 * With no language set, Lang.Get picks the class for the device UI culture and stores its name.
 * French has no class of its own and falls back to English.
 */
using System.Globalization;
using UnityEngine;
using Xunit;

public class LanguageTests : Harness
{
	[Theory]
	[InlineData ("de-DE", typeof(LangDE), "GERMAN")]
	[InlineData ("hu-HU", typeof(LangHU), "HUNGARIAN")]
	[InlineData ("fr-FR", typeof(LangEN), "ENGLISH")]
	public void FirstStartPicksTheDeviceLanguage (string device, System.Type lang, string stored)
	{
		CultureInfo.CurrentUICulture = new CultureInfo (device);
		Lang.currentLang = null;

		Assert.IsType (lang, Lang.Get);
		Assert.Equal (stored, PlayerPrefs.GetString ("LANGUAGE"));
	}
}
