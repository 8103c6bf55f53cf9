/*
 * Round-trip tests for the settings stores: AppSetting, the common and community NG lists, the
 * substitution list and per-user settings. Each test changes or fills one store, writes it, then
 * builds a fresh instance from disk and checks what came back. The TempSettingDir field points the
 * settings folder at a new temporary folder for each test instance, and Dispose deletes it, so
 * every test starts from an empty folder.
 */
using System;
using System.Drawing;
using System.IO;
using NicoLibrary;
using NicoLibrary.NicoLiveData;
using NiconamaCommentViewer;
using Xunit;

namespace NiconamaCommentViewer.Tests
{
    /// <summary>設定ファイルとNGリスト。設定フォルダは一時フォルダにする</summary>
    [Collection("settings folder")]
    public class SettingsTests : IDisposable
    {
        /// <summary>
        /// xUnit builds a new class instance per test, so each test gets its own folder.
        /// SetSettingDirPath is a static call, which is why the class sits in the shared "settings
        /// folder" collection and does not run in parallel with others that move the path.
        /// </summary>
        private readonly TempSettingDir settings = new TempSettingDir();

        public void Dispose()
        {
            settings.Dispose();
        }

        [Fact]
        public void AppSettingIsWrittenAndReadBack()
        {
            // Reading from the still-empty folder must give defaults, which the next assertion
            // checks.
            AppSetting setting = AppSetting.ReadFile(settings.Dir);
            Assert.True(setting.IsDefaultBrowserUsed);
            setting.Form.MF_TopMost = false;
            setting.Form.MF_Size = new Size(800, 700);
            setting.DGV.NGShareLevel = NGShareLevels.Moderate;
            setting.WriteFile(settings.Dir);

            AppSetting read = AppSetting.ReadFile(settings.Dir);
            Assert.False(read.Form.MF_TopMost);
            Assert.Equal(new Size(800, 700), read.Form.MF_Size);
            Assert.Equal(NGShareLevels.Moderate, read.DGV.NGShareLevel);
        }

        [Fact]
        public void CommonNGListKeepsEntriesAddedAndDropsDeleted()
        {
            ConfigureOriginalNGWord ng = new ConfigureOriginalNGWord();
            // The strings are locals because AddNGClient and DeleteNGClient take them by ref.
            string user = "1001", word = "ww+", other = "荒らし";
            Assert.True(ng.AddNGClient(ref user, NGType.User));
            Assert.True(ng.AddNGClient(ref word, NGType.Comment, true));
            Assert.True(ng.AddNGClient(ref other, NGType.Comment));
            // Adding the same comment entry a second time is expected to return false.
            Assert.False(ng.AddNGClient(ref other, NGType.Comment));
            ng.DeleteNGClient(ref other, NGType.Comment);
            // After the delete, two entries remain: user 1001 and the word added with the regex
            // flag. NGUserNum counts only the user entry, giving 1.
            ng.Close(true);

            ConfigureOriginalNGWord read = new ConfigureOriginalNGWord();
            Assert.Equal(2, read.NGClientList.Count);
            Assert.Equal(1, read.NGUserNum);
            Assert.Contains(read.NGClientList, c => c.Type == NGType.Comment && c.Source == "ww+" && c.IsRegex);
        }

        [Fact]
        public void CommunityNGListIsWrittenOnlyWhenAsked()
        {
            string co = "co1", word = "禁止";
            ConfigureOriginalNGWord ng = new ConfigureOriginalNGWord(ref co);
            ng.AddNGClient(ref word, NGType.Comment);
            // Saving with the second argument false must leave nothing on disk for co1; the same
            // object is then closed again with true and must persist its one entry.
            ng.Close(true, false);
            Assert.Empty(new ConfigureOriginalNGWord(ref co).NGClientList);
            ng.Close(true, true);
            Assert.Single(new ConfigureOriginalNGWord(ref co).NGClientList);
        }

        [Fact]
        public void SubstitutionListIsWrittenAndReadBack()
        {
            CommentSubstitution cs = new CommentSubstitution(CommentSubstitution.SubstitutionMode.DisplaySubstitution);
            CommentSubstitution.SubstitutionClient client = new CommentSubstitution.SubstitutionClient();
            client.OldValue = "www";
            client.NewValue = "笑";
            client.Status = true;
            cs.SubstitutionClientList.Add(client);
            cs.WriteFile();

            // Only the display list was written, so the writing-mode list must read back empty:
            // each mode is kept separately.
            Assert.Empty(CommentSubstitution.ReadFile(CommentSubstitution.SubstitutionMode.WritingSubstitution).SubstitutionClientList);
            CommentSubstitution read = CommentSubstitution.ReadFile(CommentSubstitution.SubstitutionMode.DisplaySubstitution);
            Assert.Equal("笑", read.SubstitutionClientList[0].NewValue);
            Assert.True(read.SubstitutionClientList[0].Status);
        }

        [Fact]
        public void UserSettingKeepsNameAndColour()
        {
            UserSetting us = new UserSetting();
            string name = "テスト", id = "1001", co = "1";
            us.AddUserSetting(Color.FromArgb(255, 200, 100, 50), ref name, ref id, NicoLibrary.NicoScraper.CommunityType.Community, ref co);
            string noColourName = "なし", noColourId = "1002";
            // Color.Empty must survive the round trip as empty rather than as black.
            us.AddUserSetting(Color.Empty, ref noColourName, ref noColourId, NicoLibrary.NicoScraper.CommunityType.None, ref co);
            us.WriteUserSettingFile();

            UserSetting read = UserSetting.ReadUserSettingFile();
            Assert.Equal(2, read.UserDataList.Count);
            Assert.Equal("テスト", read.UserDataList[0].NickName);
            // Compared through ToArgb because Color equality also compares name and known-colour
            // state, which a colour read from a file need not share.
            Assert.Equal(Color.FromArgb(255, 200, 100, 50).ToArgb(), read.UserDataList[0].BGColor.ToArgb());
            Assert.True(read.UserDataList[1].BGColor.IsEmpty);
        }
    }
}
