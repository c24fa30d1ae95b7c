/*
 * Drives ConverterForm through a RecordingEngine, which records each call the form makes, and
 * through ConvertFile's static methods, which add rows and deliver status records as the engine
 * does. Each test builds a fresh form with ConvertFile.CreateForm, adds three formats and disposes
 * the form afterwards. Test parallelization is off for the assembly, so tests that share
 * ConvertFile's static calls and open windows run one at a time. Reflection reads private controls
 * by field name and invokes protected On* methods to raise the events user input would.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using BrightIdeasSoftware;
using Converter;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Converter.Tests
{
    /// <summary>Stands in for the engine behind the interface and records what the form hands it.</summary>
    class RecordingEngine : IConverterEngine
    {
        /// <summary>
        /// Start, Cancel, Redownload and OpenSoundEditor append one string each, in call order, so
        /// a test can compare the whole sequence.
        /// </summary>
        public List<string> Calls = new List<string>();
        /// <summary>
        /// Holds the last SaveFormConfig arguments in parameter order, boxed, for comparison
        /// against an object array.
        /// </summary>
        public object[] Saved;

        public void Start(string Urls, string SaveFolder, int Format, bool LowQuality, bool KeepVideo, bool UpdateItunes)
        {
            Calls.Add(string.Join("|", Urls, SaveFolder, Format, LowQuality, KeepVideo, UpdateItunes));
        }

        public void Cancel(uint ID) { Calls.Add("cancel " + ID); }

        public void Redownload(uint ID) { Calls.Add("redownload " + ID); }

        public void OpenSoundEditor(string FilePath) { Calls.Add("editor " + FilePath); }

        public void SaveFormConfig(int Sizex, int Sizey, int PositionX, int PositionY, int OpacityPercent, int OnTop, bool LowQuality, int CurrentFormat, bool KeepVideo, bool UpdateItunes)
        {
            Saved = new object[] { Sizex, Sizey, PositionX, PositionY, OpacityPercent, OnTop, LowQuality, CurrentFormat, KeepVideo, UpdateItunes };
        }
    }

    public class ConverterTests : IDisposable
    {
        /// <summary>
        /// The value ReportItemStatus returns for a null record or an ID that no row holds, as the
        /// tests below assert.
        /// </summary>
        const int Failure = -2147467259;
        readonly RecordingEngine engine = new RecordingEngine();
        readonly ConverterForm form;

        public ConverterTests()
        {
            form = ConvertFile.CreateForm(engine);
            // Three formats make combo indexes 0 to 2 valid, and index 2 is "WAV", which the
            // settings test checks.
            foreach (string format in new[] { "MP3", "OGG", "WAV" })
                ConvertFile.AddFormat(format);
        }

        public void Dispose()
        {
            form.Dispose();
        }

        T Get<T>(string field)
        {
            // Finds a field of any access level by exact name and casts it to T; a misspelled name
            // makes GetField return null and the call throw NullReferenceException.
            return (T)typeof(ConverterForm).GetField(field, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic).GetValue(form);
        }

        static void Raise(object target, string method, EventArgs e)
        {
            // Climbs from the runtime type through its base types until a non-public instance
            // method with that name and exactly the argument's runtime type is found. With no
            // match anywhere, type runs out to null and the loop throws NullReferenceException.
            for (Type type = target.GetType(); ; type = type.BaseType)
            {
                MethodInfo info = type.GetMethod(method, BindingFlags.Instance | BindingFlags.NonPublic, null, new[] { e.GetType() }, null);
                if (info != null)
                {
                    info.Invoke(target, new object[] { e });
                    return;
                }
            }
        }

        static unsafe int Report(uint id, int state, string status, string error = "")
        {
            // Fixed progress values of 40 and 10, and the name "song " plus the ID, let tests
            // check the bars and cells a report writes.
            ConvertItemStatus record = new ConvertItemStatus { ID = id, State = state, Downloaded = 40, Converted = 10 };
            // Pinning keeps each char pointer valid only inside this block, which is where
            // ReportItemStatus reads the record's strings.
            fixed (char* s = status, e = error, n = "song " + id, a = "artist")
            {
                record.Status.Text = s;
                record.Error.Text = e;
                record.Name.Text = n;
                record.Artist.Text = a;
                return ConvertFile.ReportItemStatus(&record);
            }
        }

        ObjectListView List { get { return Get<ObjectListView>("Mp3ListView"); } }

        ListViewItem Row(uint id)
        {
            // Single throws unless exactly one row has the ID. The int cast matches how rows store
            // IDs: 4294967295 compares as -1.
            return List.Items.Cast<ListViewItem>().Single(item => ((ConvertFile)item.Tag).ConverterID == (int)id);
        }

        void Select(params uint[] ids)
        {
            form.Show();
            // Adds to any existing selection without clearing it.
            foreach (uint id in ids)
                Row(id).Selected = true;
        }

        [Fact]
        public void StartIsOffForTheExampleTextAndHandsTheLinksAndOptionsOn()
        {
            form.Show();
            TextBox urls = Get<TextBox>("URLTextEdit");
            string example = urls.Text;
            // Start is enabled only when the box holds something other than its example text: the
            // example disables it and links enable it.
            Assert.False(form.StartButton.Enabled);
            urls.Text = "http://a/1.mp4\r\nhttp://a/2.mp4";
            Assert.True(form.StartButton.Enabled);
            urls.Text = example;
            Assert.False(form.StartButton.Enabled);
            urls.Text = "http://a/1.mp4\r\nhttp://a/2.mp4";

            Get<TextBox>("SaveTextBox").Text = "/music";
            Get<ComboBox>("comboBoxFormat").SelectedIndex = 2;
            Get<RadioButton>("radioLow").Checked = true;
            Get<CheckBox>("checkBoxKeep").Checked = true;
            Get<CheckBox>("checkUpdateItunes").Checked = true;
            form.StartButton.PerformClick();

            // The links arrive unsplit with their CRLF, and the checked radioLow reaches the
            // engine as LowQuality True.
            Assert.Equal(new[] { "http://a/1.mp4\r\nhttp://a/2.mp4|/music|2|True|True|True" }, engine.Calls);
        }

        [Fact]
        public void ALinkDroppedOnTheWindowLandsInTheUrlBox()
        {
            form.Show();
            var drag = new DragEventArgs(new DataObject(DataFormats.Text, "http://a/3.mp4"), 0, 0, 0, DragDropEffects.Copy, DragDropEffects.None);
            string before = Get<TextBox>("URLTextEdit").Text;
            // Entering only sets the effect and leaves the text alone; the drop then replaces the
            // untouched example text.
            Raise(form, "OnDragEnter", drag);
            Assert.Equal(DragDropEffects.Copy, drag.Effect);
            Assert.Equal(before, Get<TextBox>("URLTextEdit").Text);
            Raise(form, "OnDragDrop", drag);
            Assert.Equal("http://a/3.mp4" + Environment.NewLine, Get<TextBox>("URLTextEdit").Text);
            Assert.True(form.StartButton.Enabled);
        }

        [Fact]
        public void AReportMovesTheRowIntoItsGroupWithItsBarsAndPicture()
        {
            ConvertFile.Add("link", "", "", "Queued", "/music/link.mp3", null, 0, 0, 7);
            ConvertFile file = ConvertFile.GetAllFiles().Single();
            // With a picture set on the file, the first report adds it to imageList1.
            file.bmp = new Bitmap(8, 8);
            ImageList images = Get<ImageList>("imageList1");
            int before = images.Images.Count;

            Assert.Equal(0, Report(7, 2, "Converting"));
            // Reporting twice still grows the image list by exactly one, so a repeated report
            // reuses the picture already added.
            Assert.Equal(0, Report(7, 2, "Converting"));

            ListViewItem row = Row(7);
            // State 2 groups the row under "Currently working" and state 6 under "Completed".
            // Cells 1, 2 and 4 hold name, artist and status.
            Assert.Equal("Currently working", row.Group.Header);
            Assert.Equal(new[] { "song 7", "artist", "Converting" }, new[] { row.SubItems[1].Text, row.SubItems[2].Text, row.SubItems[4].Text });
            Assert.Equal(new[] { 40, 10 }, new[] { file.DownloadedBytes, file.ConvertedBytes });
            Assert.Equal(before + 1, images.Images.Count);
            // file.Image is the index of the newly added picture, which equals the list's count
            // before the add.
            Assert.Equal(before, file.Image);

            Assert.Equal(0, Report(7, 6, "Completed"));
            Assert.Equal("Completed", Row(7).Group.Header);
        }

        [Fact]
        public unsafe void AReportForNoRecordOrAnUnknownIdFails()
        {
            // Both a null record and an unknown ID return Failure instead of throwing.
            Assert.Equal(Failure, ConvertFile.ReportItemStatus(null));
            Assert.Equal(Failure, Report(99, 2, "Converting"));
        }

        [Fact]
        public void OnlyTheFirstErrorOpensAMessageBox()
        {
            // A ConvertFile instance is created first, as Engine.Main does before running the
            // form, so error reports can open a message box.
            new ConvertFile();
            form.Show();
            ConvertFile.Add("a", "", "", "Queued", "/music/a.mp3", null, 0, 0, 1);
            ConvertFile.Add("b", "", "", "Queued", "/music/b.mp3", null, 0, 0, 2);
            int boxes = 0;
            Timer closer = new Timer { Interval = 200 };
            // Each tick closes and counts every open form other than the main window. The modal
            // box's own message loop lets ticks run while Report waits.
            closer.Tick += delegate
            {
                foreach (Form open in Application.OpenForms.Cast<Form>().Where(open => open != form).ToList())
                {
                    boxes++;
                    open.Close();
                }
            };
            closer.Start();

            Assert.Equal(0, Report(1, 5, "Error", "404"));
            Assert.Equal(0, Report(2, 5, "Error", "404"));
            closer.Stop();

            // Two error reports open one box, yet the second row still moves into the "Errors"
            // group.
            Assert.Equal(1, boxes);
            Assert.Equal("Errors", Row(2).Group.Header);
        }

        [Fact]
        public void CancelRedownloadAndSoundEditorHandTheSelectedRowsToTheEngine()
        {
            // 4294967295 is the largest uint; the row stores it as -1, and the form's cast hands
            // the engine 4294967295 again.
            ConvertFile.Add("a", "", "", "Queued", "/music/a.mp3", null, 0, 0, 4294967295);
            ConvertFile.Add("b", "", "", "Queued", "/music/b.mp3", null, 0, 0, 5);
            Select(4294967295);

            Get<ToolStripMenuItem>("CancelMenuItem").PerformClick();
            Get<ToolStripMenuItem>("Redownload").PerformClick();
            Get<ToolStripMenuItem>("SoundEditor").PerformClick();

            // Each menu item acts only on the selected row, and the sound editor receives that
            // row's FilePath.
            Assert.Equal(new[] { "cancel 4294967295", "redownload 4294967295", "editor /music/a.mp3" }, engine.Calls);
        }

        [Fact]
        public void DeleteRemovesTheSelectedRowsAndTheirReportsFail()
        {
            ConvertFile.Add("a", "", "", "Queued", "/music/a.mp3", null, 0, 0, 4294967295);
            ConvertFile.Add("b", "", "", "Queued", "/music/b.mp3", null, 0, 0, 5);
            Select(4294967295);

            // Pressing Delete in the list removes the selected rows from both ConvertFile's list
            // and the view.
            Raise(List, "OnKeyDown", new KeyEventArgs(Keys.Delete));

            Assert.Equal("b", ConvertFile.GetAllFiles().Single().Name);
            Assert.Equal("b", ((ConvertFile)List.Items.Cast<ListViewItem>().Single().Tag).Name);
            // A report for a removed ID returns Failure, which the engine's Step turns into a
            // stop.
            Assert.Equal(Failure, Report(4294967295, 2, "Converting"));
        }

        [Fact]
        public void EnterInTheAlbumAndArtistBoxesSetsThemOnTheSelectedRows()
        {
            ConvertFile.Add("a", "", "", "Completed", "/music/a.mp3", null, 0, 0, 1);
            ConvertFile.Add("b", "", "", "Completed", "/music/b.mp3", null, 0, 0, 2);
            ConvertFile.Add("c", "", "", "Completed", "/music/c.mp3", null, 0, 0, 3);
            Select(1, 3);

            ToolStripTextBox album = Get<ToolStripTextBox>("AlbumTextBox");
            album.Text = "Live";
            // Enter as Mono hands it on (a Click after the menu closed), then as Windows does (a key press).
            Raise(album, "OnClick", EventArgs.Empty);
            ToolStripTextBox artist = Get<ToolStripTextBox>("ArtistTextBox");
            artist.Text = "Band";
            Raise(artist, "OnKeyPress", new KeyPressEventArgs('\r'));

            // Rows 1 and 3 get both values and unselected row 2 stays empty; cell 2 is the artist
            // and cell 3 the album.
            Assert.Equal(new[] { "Band|Live", "|", "Band|Live" }, List.Items.Cast<ListViewItem>().Select(row => row.SubItems[2].Text + "|" + row.SubItems[3].Text));
        }

        [Fact]
        public void SettingsSavedByTheFormComeBackThroughTheSetters()
        {
            form.SetSize(800, 520);
            form.setLocation(30, 40);
            form.SetOpacity(60);
            form.SetIsPin(1);
            form.setLowQuality(true);
            form.setCurrentFormat(2);
            form.setKeepVideo(true);
            form.SetAddToItunes(true);
            // Setters run before Show, so the form's Load handler copies these values into the
            // controls.
            form.Show();

            // The static call goes through the form to the engine, which should receive exactly
            // the values the setters gave.
            ConvertFile.SaveFormConfig();

            Assert.Equal(new object[] { 800, 520, 30, 40, 60, 1, true, 2, true, true }, engine.Saved);
            // Opacity 60 becomes 0.6, pin 1 sets TopMost, and format index 2 selects "WAV".
            Assert.Equal(0.6, form.Opacity, 2);
            Assert.True(form.TopMost);
            Assert.True(Get<RadioButton>("radioLow").Checked);
            Assert.Equal("WAV", Get<ComboBox>("comboBoxFormat").Text);
        }

        [Fact]
        public void AdvancedOpensAndClosesThePanelMovingTheList()
        {
            form.Show();
            GroupBox panel = Get<GroupBox>("AdvancedGroup");
            Button advanced = Get<Button>("AdvancedButton");
            int top = List.Top;
            Assert.False(panel.Visible);

            advanced.PerformClick();
            Assert.True(panel.Visible);
            // Opening the panel pushes the list down by the panel's height, and closing it returns
            // the list to its old top.
            Assert.Equal(top + panel.Height, List.Top);

            advanced.PerformClick();
            Assert.False(panel.Visible);
            Assert.Equal(top, List.Top);
        }

        [Fact]
        public void PinKeepsTheWindowOnTopUntilClickedAgainAndTheSliderSetsOpacity()
        {
            form.Show();
            Button pin = Get<Button>("Pin");
            // The first click turns OnTop from 0 to 1, and the second turns it back.
            pin.PerformClick();
            Assert.True(form.TopMost);
            pin.PerformClick();
            Assert.False(form.TopMost);

            TrackBar slider = Get<TrackBar>("trackBar1");
            slider.Value = 50;
            // Setting Value from code does not raise Scroll, so OnScroll is invoked by hand: 50
            // gives opacity 0.5.
            Raise(slider, "OnScroll", EventArgs.Empty);
            Assert.Equal(0.5, form.Opacity, 2);
        }
    }
}
