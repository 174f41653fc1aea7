/*
 * Checks what outlasts a relaunch, what SaveFile writes and refuses, that every Messages text is
 * loaded from the resource, how the Main scene sizes its camera and bars for two screens, and how
 * Randomizer draws. All but the Randomizer test run inside a Game disposed by using. The culture
 * is switched to de-DE, which writes decimals with a comma, so that layout and float handling are
 * checked under it, and is set back to the invariant culture at the end.
 */
using System;
using System.IO;
using System.Reflection;
using GameHost;
using UnityEngine;
using Xunit;

/// <summary>Saves, texts, screen layout and the computer's random draws.</summary>
public class DataTests
{
    /// <summary>
    /// Every value is written before Launch and read after it, so each assertion checks one kind of
    /// saved progress: race points, bike ownership, checkpoint wins and an upgrade level;
    /// SelectedBiker, never set, reads 0.
    /// </summary>
    [Fact]
    public void ProgressIsKeptAcrossLaunches()
    {
        using (Game game = new Game())
        {
            DataManager.Instance.MyRP = 7;
            DataManager.Instance.SetAvailableCarsByIndex(4, true);
            DataManager.Instance.SetAvailableCheckpoints(0, 2);
            DataManager.Skills skills = new DataManager.Skills();
            skills.GripLevel = 2;
            DataManager.Instance.WriteUpgradesCarByIndex(4, skills);
            game.Launch();
            Assert.Equal(7, DataManager.Instance.MyRP);
            Assert.True(DataManager.Instance.CheckAvailableCarByIndex(4));
            Assert.Equal(2, DataManager.Instance.GetCheckPointValue(0));
            Assert.Equal(2, DataManager.Instance.ReadUpgradesCarByIndex(4).GripLevel);
            Assert.Equal(0, DataManager.Instance.SelectedBiker);
            Assert.False(game.Shown("ok"));
        }
    }

    /// <summary>
    /// A true second argument creates a save to write, and false reads an existing one. Text with
    /// angle brackets and an ampersand must come back unchanged. Reading a missing name, reading an
    /// int flag as a boolean and setting a flag that was never added all throw.
    /// </summary>
    [Fact]
    public void SaveFileWritesEachFlagTypeAndReadsItBack()
    {
        using (Game game = new Game())
        {
            SaveFile save = new SaveFile("flags", true);
            save.addFlag("b", true);
            save.addFlag("f", 1.5f);
            save.addFlag("i", -3);
            save.addFlag("t", "a <b> & c");
            save.addFlag("v", new Vector3(1, 2, 3));
            save.write();
            SaveFile read = new SaveFile("flags", false);
            Assert.True(read.getValueAsBoolean("b"));
            Assert.Equal(1.5f, read.getValueAsFloat("f"));
            Assert.Equal(-3, read.getValueAsInt("i"));
            Assert.Equal("a <b> & c", read.getValueAsText("t"));
            Assert.Equal(new Vector3(1, 2, 3), read.getValueAsVector3("v"));
            Assert.Equal("Flag not found, use addFLag", Assert.Throws<Exception>(() => read.getValueAsInt("missing")).Message);
            Assert.Equal("Wrong flag type", Assert.Throws<Exception>(() => read.getValueAsBoolean("i")).Message);
            Assert.Throws<Exception>(() => read.setFlag("missing", 1));
        }
    }

    /// <summary>
    /// The save sits at persistentDataPath/DragBike/SAVE_NAME.sav; once its content is replaced
    /// with plain text, loading must throw, of whatever exception type.
    /// </summary>
    [Fact]
    public void DamagedOrMissingSaveFailsAsSaveFileSays()
    {
        using (Game game = new Game())
        {
            Assert.Equal("Save dose not exist!", Assert.Throws<Exception>(() => new SaveFile("none", false)).Message);
            string path = Path.Combine(Application.persistentDataPath, "DragBike", DataManager.SAVE_NAME + ".sav");
            File.WriteAllText(path, "not a save");
            Assert.ThrowsAny<Exception>(() => new SaveFile(DataManager.SAVE_NAME, false));
        }
    }

    /// <summary>
    /// Uses reflection over the public instance fields of Messages: each must hold a non-empty
    /// string. main_WALLET must equal entry 4 of the main/messages list read from the EN_DR
    /// resource.
    /// </summary>
    [Fact]
    public void EveryTextComesFromTheResource()
    {
        using (Game game = new Game())
        {
            foreach (FieldInfo f in typeof(Messages).GetFields(BindingFlags.Public | BindingFlags.Instance))
                Assert.False(string.IsNullOrEmpty((string)f.GetValue(Messages.Instance)), f.Name);
            Assert.Equal(HandlingXML.ReadFromResources("EN_DR", "main/messages")[4], Messages.Instance.main_WALLET);
            Assert.Equal("Not enough race points", Messages.Instance.garage_WARNING_NO_MONEY);
            Assert.Equal("Out of nitro", Messages.Instance.ingame_OUT_OF_NITRO);
        }
    }

    /// <summary>
    /// Orthographic size is height/200 in both rows: 720/200 = 3.6 and 768/200 = 3.84. TopRight is
    /// the screen in units of 100 pixels, (12.8, 7.2) for 1280x720. The top bar's upper edge sits
    /// at the screen height and the bottom bar's lower edge at 0, both scaled by height/720: 1 at
    /// 720 and about 1.067 at 768.
    /// </summary>
    [Theory]
    [InlineData(1280, 720, Camera2D.ScreenRatio.r16_9, 3.6f)]
    [InlineData(1024, 768, Camera2D.ScreenRatio.r4_3, 3.84f)]
    public void MainSceneBarsFollowTheScreenSize(int width, int height, Camera2D.ScreenRatio ratio, float size)
    {
        using (Game game = new Game())
        {
            // A device whose locale writes decimals with a comma.
            System.Globalization.CultureInfo.CurrentCulture = new System.Globalization.CultureInfo("de-DE");
            UnityEngine.Host.SetScreen(width, height);
            // Application.LoadLevel only records the level as pending, so Main is checked after
            // the wait.
            Application.LoadLevel("Main");
            game.Do("wait 1");
            Assert.Equal(ratio, Camera2D.Instance.Ratio);
            Assert.Equal(size, Camera2D.Instance.camera.orthographicSize, 3);
            Assert.Equal(new Vector3(width / 100f, height / 100f, 0), Camera2D.Instance.TopRight);

            GameObject2D top = Game.Find<UIBarTop>().go2D;
            GameObject2D bottom = Game.Find<UIBarBottom>().go2D;
            Assert.Equal(height, top.Y + top.Height / 2, 0);
            Assert.Equal(0, bottom.Y - bottom.Height / 2, 0);
            Assert.Equal(height / 720f, top.transform.localScale.y, 3);
            Assert.Equal(height / 720f, bottom.transform.localScale.y, 3);
        }
        System.Globalization.CultureInfo.CurrentCulture = System.Globalization.CultureInfo.InvariantCulture;
    }

    /// <summary>
    /// Randomizer(1, 5) hands out 1 to 5 once each, so five draws sum to 15 and leave none, and a
    /// sixth throws until reset. normalizeFloat gives 1.25 × 10^2 = 125 and 0.00001 × 10^5 = 1, and
    /// must do so while de-DE writes decimals with a comma.
    /// </summary>
    [Fact]
    public void RandomizerGivesEachNumberOnceUntilResetAndReadsFloatsInAnyLocale()
    {
        Randomizer r = new Randomizer(1, 5);
        int sum = 0;
        for (int i = 0; i < 5; i++) sum += r.getRandom();
        Assert.Equal(15, sum);
        Assert.Equal(0, r.nrLeft);
        Assert.Throws<Exception>(() => r.getRandom());
        r.reset();
        Assert.InRange(r.getRandom(), 1, 5);

        System.Globalization.CultureInfo.CurrentCulture = new System.Globalization.CultureInfo("de-DE");
        Assert.Equal(125, Randomizer.normalizeFloat(1.25f, 2));
        Assert.Equal(1, Randomizer.normalizeFloat(0.00001f, 5));
        System.Globalization.CultureInfo.CurrentCulture = System.Globalization.CultureInfo.InvariantCulture;
    }
}
