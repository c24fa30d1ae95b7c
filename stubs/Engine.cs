// Stand-in for the native download-and-convert engine, the host program that loads the window.
// It starts the window, keeps the window's settings in one small file, downloads each link
// (http, https or file), converts it with ffmpeg and reports each step through
// ConvertFile.ReportItemStatus on the UI thread. The sound editor belongs to the host: here it
// only prints the file's path.
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Net;
using System.Threading;
using System.Windows.Forms;
using iTunesLib;

namespace Converter
{
    public class Engine : IConverterEngine
    {
        static readonly string[] Formats = { "MP3", "AAC (m4a)", "OGG Vorbis", "WAV" };
        static readonly string[] Extensions = { "mp3", "m4a", "ogg", "wav" };
        static readonly string SettingsFile = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "Converter", "settings.txt");

        class Job
        {
            public uint ID;
            public string Url, Name, Download, Target;
            public bool KeepVideo, UpdateItunes, LowQuality;
            public volatile bool Canceled, Running;
            public int Downloaded, Converted;
            public Bitmap Frame;
            public Process Ffmpeg;
        }

        ConverterForm form;
        uint lastID;
        readonly Dictionary<uint, Job> jobs = new Dictionary<uint, Job>();

        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            Engine engine = new Engine();
            // The host holds one ConvertFile: creating it arms the first-error popup, disposing it closes the window.
            using (new ConvertFile())
            {
                engine.form = ConvertFile.CreateForm(engine);
                engine.LoadSettings();
                foreach (string format in Formats)
                    ConvertFile.AddFormat(format);
                engine.form.FormClosing += delegate { ConvertFile.SaveFormConfig(); };
                Application.Run(engine.form);
            }
        }

        void LoadSettings()
        {
            if (!File.Exists(SettingsFile))
                return;
            string[] v = File.ReadAllText(SettingsFile).Split(' ');
            form.SetSize(int.Parse(v[0]), int.Parse(v[1]));
            form.setLocation(int.Parse(v[2]), int.Parse(v[3]));
            form.SetOpacity(int.Parse(v[4]));
            form.SetIsPin(int.Parse(v[5]));
            form.setLowQuality(bool.Parse(v[6]));
            form.setCurrentFormat(int.Parse(v[7]));
            form.setKeepVideo(bool.Parse(v[8]));
            form.SetAddToItunes(bool.Parse(v[9]));
        }

        public void SaveFormConfig(int Sizex, int Sizey, int PositionX, int PositionY, int OpacityPercent, int OnTop, bool LowQuality, int CurrentFormat, bool KeepVideo, bool UpdateItunes)
        {
            Directory.CreateDirectory(Path.GetDirectoryName(SettingsFile));
            File.WriteAllText(SettingsFile, string.Join(" ", Sizex, Sizey, PositionX, PositionY, OpacityPercent, OnTop, LowQuality, CurrentFormat, KeepVideo, UpdateItunes));
        }

        public void Start(string Urls, string SaveFolder, int Format, bool LowQuality, bool KeepVideo, bool UpdateItunes)
        {
            Directory.CreateDirectory(SaveFolder);
            foreach (string line in Urls.Split(new[] { '\r', '\n' }, StringSplitOptions.RemoveEmptyEntries))
            {
                Job job = new Job { ID = ++lastID, Url = line.Trim(), LowQuality = LowQuality, KeepVideo = KeepVideo, UpdateItunes = UpdateItunes };
                string fileName = Path.GetFileName(job.Url.Split('?')[0].TrimEnd('/'));
                job.Name = Path.GetFileNameWithoutExtension(fileName);
                job.Target = Path.Combine(SaveFolder, job.Name + "." + Extensions[Math.Max(Format, 0)]);
                job.Download = Path.Combine(SaveFolder, fileName);
                if (job.Download == job.Target)
                    job.Download += ".download";
                jobs[job.ID] = job;
                ConvertFile.Add(job.Name, "", "", "Queued", job.Target, null, 0, 0, job.ID);
                Begin(job);
            }
        }

        public void Cancel(uint ID)
        {
            Job job = jobs[ID];
            job.Canceled = true;
            Stop(job);
        }

        public void Redownload(uint ID)
        {
            Job job = jobs[ID];
            if (!job.Running)
                Begin(job);
        }

        public void OpenSoundEditor(string FilePath)
        {
            Console.WriteLine("Sound Editor: " + FilePath);
        }

        void Begin(Job job)
        {
            job.Canceled = false;
            job.Running = true;
            job.Downloaded = job.Converted = 0;
            new Thread(() => Run(job)) { IsBackground = true }.Start();
        }

        void Run(Job job)
        {
            try
            {
                Step(job, 1, "Starting");
                Download(job);
                job.Frame = ReadFrame(job.Download);
                Convert(job);
                if (job.UpdateItunes)
                    new iTunesAppClass().LibraryPlaylist.AddFile(job.Target);
                Step(job, 6, "Completed");
            }
            catch (Exception e)
            {
                // A canceled job reports it; a removed row (the report failed) ends the work quietly.
                if (job.Canceled)
                    Report(job, 3, "Canceled", "");
                else if (!(e is OperationCanceledException))
                    Report(job, 5, "Error", e.Message);
            }
            finally
            {
                Stop(job);
                if (!job.KeepVideo && File.Exists(job.Download))
                    File.Delete(job.Download);
                job.Running = false;
            }
        }

        void Download(Job job)
        {
            using (WebResponse response = WebRequest.Create(job.Url).GetResponse())
            using (Stream input = response.GetResponseStream())
            using (FileStream output = File.Create(job.Download))
            {
                byte[] buffer = new byte[65536];
                long done = 0;
                int read;
                while ((read = input.Read(buffer, 0, buffer.Length)) > 0)
                {
                    output.Write(buffer, 0, read);
                    done += read;
                    job.Downloaded = response.ContentLength > 0 ? (int)(done * 100 / response.ContentLength) : 0;
                    Step(job, 2, "Downloading");
                }
            }
            job.Downloaded = 100;
        }

        static Bitmap ReadFrame(string video)
        {
            string frame = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".png");
            Process ffmpeg = Process.Start(new ProcessStartInfo("ffmpeg", "-nostdin -v error -y -i \"" + video + "\" -frames:v 1 \"" + frame + "\"") { UseShellExecute = false, RedirectStandardError = true });
            ffmpeg.StandardError.ReadToEnd();
            ffmpeg.WaitForExit();
            if (!File.Exists(frame))
                return null;
            Bitmap bitmap = new Bitmap(new MemoryStream(File.ReadAllBytes(frame)));
            File.Delete(frame);
            return bitmap;
        }

        void Convert(Job job)
        {
            string arguments = "-nostdin -nostats -y -i \"" + job.Download + "\" -vn -b:a " + (job.LowQuality ? "96k" : "192k") + " -progress pipe:1 \"" + job.Target + "\"";
            job.Ffmpeg = Process.Start(new ProcessStartInfo("ffmpeg", arguments) { UseShellExecute = false, RedirectStandardOutput = true, RedirectStandardError = true });
            double duration = 0;
            string lastError = "";
            job.Ffmpeg.ErrorDataReceived += (sender, e) =>
            {
                if (string.IsNullOrWhiteSpace(e.Data))
                    return;
                lastError = e.Data.Trim();
                if (lastError.StartsWith("Duration:") && TimeSpan.TryParse(lastError.Substring(9, 12), out TimeSpan length))
                    duration = length.TotalSeconds;
            };
            job.Ffmpeg.BeginErrorReadLine();
            string line;
            while ((line = job.Ffmpeg.StandardOutput.ReadLine()) != null)
            {
                if (line.StartsWith("out_time_us=") && duration > 0 && long.TryParse(line.Substring(12), out long done))
                {
                    job.Converted = (int)Math.Min(99, done / 10000 / duration);
                    Step(job, 2, "Converting");
                }
            }
            job.Ffmpeg.WaitForExit();
            if (job.Ffmpeg.ExitCode != 0)
                throw new Exception(lastError);
            job.Converted = 100;
        }

        static void Stop(Job job)
        {
            try
            {
                job.Ffmpeg?.Kill();
            }
            catch (InvalidOperationException)
            {
                // it has already exited
            }
        }

        /// <summary>Reports a step; a canceled job or a removed row ends the work.</summary>
        void Step(Job job, int state, string status)
        {
            if (job.Canceled || Report(job, state, status, "") != 0)
                throw new OperationCanceledException();
        }

        unsafe int Report(Job job, int state, string status, string error)
        {
            return (int)form.Invoke(new Func<int>(() =>
            {
                if (job.Frame != null)
                    foreach (ConvertFile file in ConvertFile.GetAllFiles())
                        if (file.ConverterID == (int)job.ID)
                            file.bmp = job.Frame;
                ConvertItemStatus record = new ConvertItemStatus { ID = job.ID, State = state, Downloaded = job.Downloaded, Converted = job.Converted };
                fixed (char* statusText = status, errorText = error, nameText = job.Name, artistText = "")
                {
                    record.Status.Text = statusText;
                    record.Error.Text = errorText;
                    record.Name.Text = nameText;
                    record.Artist.Text = artistText;
                    return ConvertFile.ReportItemStatus(&record);
                }
            }));
        }
    }
}
