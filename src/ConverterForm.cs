/*
 * Connects the converter window's controls to an IConverterEngine. On load it copies the form's
 * settings fields (size, position, opacity, pin, quality, format, keep-video, iTunes) into the
 * controls. The quality, iTunes, slider and pin handlers write changes back into those fields.
 * Start passes the URL box text, save folder and options to Engine. The row menu items hand Engine
 * the ConverterID or FilePath of every selected Mp3ListView row. SaveFormConfig returns the fields
 * and control states to Engine, and Engine must be set before any handler runs.
 */
using System;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using iTunesLib;

namespace Converter
{
    public partial class ConverterForm
    {
        internal IConverterEngine Engine;

        private void ConverterForm_Load(object sender, EventArgs e)
        {
            // Kept so a drop can tell the untouched example text from user input and clear it
            // before the first dropped link.
            UrlDefaultText = URLTextEdit.Text;
            ImageMp3ListView.Visible = false;
            Size = new Size(Sizex, Sizey);
            Location = new Point(PositionX, PositionY);
            trackBar1.Value = OpacityPercent;
            // Opacity runs from 0.0 to 1.0, so the percent is divided by 100: 60 gives 0.6.
            Opacity = OpacityPercent / 100.0;
            // OnTop is an int flag, and any nonzero value keeps the window above others.
            TopMost = OnTop != 0;
            radioLow.Checked = LowQuality;
            // An index at or past the item count, such as 3 with three formats, is skipped, so the
            // combo keeps its current selection.
            if (CurrentFormat < comboBoxFormat.Items.Count)
                comboBoxFormat.SelectedIndex = CurrentFormat;
            checkBoxKeep.Checked = KeepVideo;
            checkUpdateItunes.Checked = UpdateItunes;
            SaveTextBox.Text = Environment.GetFolderPath(Environment.SpecialFolder.MyMusic);
            ShowAdvanced(false);
            // Pairs with ShowAdvanced(false): the first Advanced click passes true and opens the
            // panel.
            ShowAdvancedOnClick = true;
            EnableStart(false);
        }

        public void SaveFormConfig()
        {
            // The arguments are positional and must follow the engine's parameter order. Format
            // and keep-video are read straight from their controls, while quality and iTunes come
            // from the fields kept by the CheckedChanged handlers.
            Engine.SaveFormConfig(Size.Width, Size.Height, Location.X, Location.Y, OpacityPercent, OnTop, LowQuality, comboBoxFormat.SelectedIndex, checkBoxKeep.Checked, UpdateItunes);
        }

        private void StartButton_Click(object sender, EventArgs e)
        {
            // The whole URL box text goes over unsplit, with its line breaks between the links.
            Engine.Start(URLTextEdit.Text, SaveTextBox.Text, comboBoxFormat.SelectedIndex, LowQuality, checkBoxKeep.Checked, UpdateItunes);
        }

        private void CancelMenuItem_Click(object sender, EventArgs e)
        {
            // Rows store the ID as int and the engine takes uint; the cast restores the engine's
            // value, so ConverterID -1 becomes 4294967295.
            foreach (ConvertFile file in Mp3ListView.SelectedObjects)
                Engine.Cancel((uint)file.ConverterID);
        }

        private void Redownload_Click(object sender, EventArgs e)
        {
            foreach (ConvertFile file in Mp3ListView.SelectedObjects)
                Engine.Redownload((uint)file.ConverterID);
        }

        private void removeMenuItem_Click(object sender, EventArgs e)
        {
            foreach (ConvertFile file in Mp3ListView.SelectedObjects)
            {
                // Once the row leaves ConvertFile's list, reports for its ID fail, and the
                // engine's Step treats that as a stop.
                ConvertFile.Remove(file);
                RemoveFile(file);
            }
        }

        private void playToolStripMenuItem_Click(object sender, EventArgs e)
        {
            foreach (ConvertFile file in Mp3ListView.SelectedObjects)
                OpenWithSystem(file.FilePath);
        }

        private void Mp3ListView_DoubleClicked(object sender, MouseEventArgs e)
        {
            // Reuses the play handler, so every selected row opens, not only the one clicked.
            playToolStripMenuItem_Click(sender, e);
        }

        private void OpenFolderMenuItem_Click(object sender, EventArgs e)
        {
            foreach (ConvertFile file in Mp3ListView.SelectedObjects)
                OpenWithSystem(Path.GetDirectoryName(file.FilePath));
        }

        /// <summary>
        /// Opens a file or folder with the system's program. Mono's shell execute does not reach xdg-open, so on Linux it is called directly.
        /// </summary>
        static void OpenWithSystem(string path)
        {
            // On Unix the path is quoted so that a path containing spaces stays one argument to
            // xdg-open.
            if (Environment.OSVersion.Platform == PlatformID.Unix)
                Process.Start("xdg-open", "\"" + path + "\"");
            else
                Process.Start(path);
        }

        private void AddToItunes_Click(object sender, EventArgs e)
        {
            iTunesApp itunes = new iTunesAppClass();
            foreach (ConvertFile file in Mp3ListView.SelectedObjects)
                itunes.LibraryPlaylist.AddFile(file.FilePath);
        }

        private void SoundEditor_Click(object sender, EventArgs e)
        {
            foreach (ConvertFile file in Mp3ListView.SelectedObjects)
                Engine.OpenSoundEditor(file.FilePath);
        }

        /// <summary>
        /// Mono keeps Enter from a text box in a menu: it closes the menu, then raises the box's Click.
        /// </summary>
        private void MenuTextBox_Click(object sender, EventArgs e)
        {
            // While the menu is still open, this Click is an ordinary click into the box, not
            // Enter, so nothing is committed.
            if (CompletedMenu.Visible)
                return;
            // A carriage-return key press runs the same commit path as Enter on Windows. Any
            // sender other than AlbumTextBox is treated as the artist box.
            KeyPressEventArgs enter = new KeyPressEventArgs('\r');
            if (sender == AlbumTextBox)
                AlbumKeyPress(sender, enter);
            else
                ArtistKeyPress(sender, enter);
        }

        private void AdvancedButton_Click(object sender, EventArgs e)
        {
            ShowAdvanced(ShowAdvancedOnClick);
            // Alternates: true shows the panel, and the next click passes false and hides it.
            ShowAdvancedOnClick = !ShowAdvancedOnClick;
        }

        private void radioLow_CheckedChanged(object sender, EventArgs e)
        {
            LowQuality = radioLow.Checked;
        }

        private void checkUpdateItunes_CheckedChanged(object sender, EventArgs e)
        {
            UpdateItunes = checkUpdateItunes.Checked;
        }

        private void Savebutton_Click(object sender, EventArgs e)
        {
            folderBrowserDialog1.SelectedPath = SaveTextBox.Text;
            // Cancel leaves the current folder text unchanged.
            if (folderBrowserDialog1.ShowDialog() == DialogResult.OK)
                SaveTextBox.Text = folderBrowserDialog1.SelectedPath;
        }

        private void trackBar1_Scroll(object sender, EventArgs e)
        {
            OpacityPercent = trackBar1.Value;
            Opacity = OpacityPercent / 100.0;
        }

        private void Pin_Click(object sender, EventArgs e)
        {
            // Toggles between 0 and 1; any other nonzero value loaded from settings becomes 0 on
            // the first click.
            OnTop = OnTop == 0 ? 1 : 0;
            TopMost = OnTop != 0;
        }

        private void ConverterForm_DragEnter(object sender, DragEventArgs e)
        {
            // Only text drags are accepted; other data leaves Effect as it was.
            if (e.Data.GetDataPresent(DataFormats.Text))
                e.Effect = DragDropEffects.Copy;
        }

        private void ConverterForm_DragDrop(object sender, DragEventArgs e)
        {
            if (e.Data.GetDataPresent(DataFormats.Text))
            {
                if (URLTextEdit.Text == UrlDefaultText)
                    URLTextEdit.Clear();
                URLTextEdit.AppendText((string)e.Data.GetData(DataFormats.Text) + Environment.NewLine);
            }
        }
    }
}
