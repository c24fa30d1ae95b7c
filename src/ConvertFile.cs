/*
 * Keeps one shared list of conversion items plus a lookup by ID, and drives a single ConverterForm
 * window through static methods. CreateForm must run first, because it builds the list, the lookup
 * and the form, and Add, AddFormat, RefreshFile and ReportItemStatus use them without null checks.
 * Add registers an item in both collections and shows it. ReportItemStatus reads a raw status
 * record, copies its counters and strings into the item with the matching ID, turns its state code
 * into a group label and asks the form to regroup or redraw. Each instance holds one item's text,
 * byte counts and image index.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using System.Xml.Serialization;
using System.Security.Cryptography;

namespace Converter
{
    /// <summary>
    /// One row in the converter's list; the static members hold the window and the collections that
    /// every row shares.
    /// </summary>
    public class ConvertFile : IDisposable
    {
        /// <summary>
        /// Backing text for the public properties; status is the engine's own status text, while
        /// statusForGrouping is the fixed label the form groups rows by.
        /// </summary>
        String 
            fileName,
            artist,
            album,
            status,
            filePath,
            statusForGrouping;

        /// <summary>
        /// Image is an index returned by the form's AddImage, and stays 0 until a bitmap is
        /// registered.
        /// </summary>
        int 
            downloadedBytes,
            convertedBytes,
            image,
            converterID;

        public string ImageUrl;
        public System.Drawing.Bitmap bmp;
        /// <summary>
        /// 0 until bmp has been handed to the form once; after that it stays 1, so the image is not
        /// added again.
        /// </summary>
        public int ImageWasUpdate;
        /// <summary>
        /// Static, so it covers all items: 1 allows one error popup, and ReportItemStatus clears it
        /// after showing one.
        /// </summary>
        public static int ShowErrorMessage;
        private static List<Converter.ConvertFile> AllFiles;
        private static Converter.ConverterForm Form;
        /// <summary>
        /// Keyed by the engine's unsigned ID so that status reports can find their item without
        /// scanning AllFiles.
        /// </summary>
        private static Dictionary<uint, Converter.ConvertFile> FilesMap;


        /// <summary>
        /// Every new item starts with image index 0 and the group label "Queued", whatever status
        /// text is passed.
        /// </summary>
        public ConvertFile(String FileName, String artist, String album, String status, String path, int Downloaded, int Converted, uint ID)
        {
            this.fileName = FileName;
            this.artist = artist;
            this.album = album;
            this.downloadedBytes = Downloaded;
            this.convertedBytes = Converted;
            this.status = status;
            this.image = 0;
            // The unsigned ID is stored as int; for example 3000000000 becomes -1294967296, and
            // Remove casts it back to 3000000000, so the lookup key survives the round trip.
            this.converterID = (int)ID;
            this.filePath = path;
            this.statusForGrouping = "Queued";
            this.ImageWasUpdate = 0;
        }

        /// <summary>
        /// Because ShowErrorMessage is static, creating any item this way allows the error popup
        /// again for all items.
        /// </summary>
        public ConvertFile()
        {
            ConvertFile.ShowErrorMessage = 1;
            this.statusForGrouping = "Queued";
            this.ImageWasUpdate = 0;
        }

        private void ReleaseForm()
        {
            if (ConvertFile.Form != null)
            {
                ConvertFile.Form.Dispose();
            }
        }


        public string Name
        {
            get
            {
                return this.fileName;
            }
            set
            {
                this.fileName = value;
            }
        }

        public string Artist
        {
            get
            {
                return this.artist;
            }
            set
            {
                this.artist = value;
            }
        }

        public string Album
        {
            get
            {
                return this.album;
            }
            set
            {
                this.album = value;
            }
        }

        public string Status
        {
            get
            {
                return this.status;
            }
            set
            {
                this.status = value;
            }
        }

        public string FilePath
        {
            get
            {
                return this.filePath;
            }
            set
            {
                this.filePath = value;
            }
        }

        public string StatusForGrouping
        {
            get
            {
                return this.statusForGrouping;
            }
            set
            {
                this.statusForGrouping = value;
            }
        }

        public int DownloadedBytes
        {
            get
            {
                return this.downloadedBytes;
            }
            set
            {
                this.downloadedBytes = value;
            }
        }

        public int ConvertedBytes
        {
            get
            {
                return this.convertedBytes;
            }
            set
            {
                this.convertedBytes = value;
            }
        }

        public int Image
        {
            get
            {
                return this.image;
            }
            set
            {
                this.image = value;
            }
        }

        public int ConverterID
        {
            get
            {
                return this.converterID;
            }
            set
            {
                this.converterID = value;
            }
        }

        /// <summary>
        /// The engine calls this first: it creates the list, the ID lookup and the main window.
        /// </summary>
        public static Converter.ConverterForm CreateForm(Converter.IConverterEngine Engine)
        {
            // New collections replace any earlier ones, so calling CreateForm again drops every
            // item tracked so far.
            Converter.ConvertFile.AllFiles = new List<Converter.ConvertFile>();
            Converter.ConvertFile.FilesMap = new Dictionary<uint, Converter.ConvertFile>();
            Converter.ConvertFile.Form = new Converter.ConverterForm();
            Converter.ConvertFile.Form.Engine = Engine;
            // The form gets the same list object, not a copy, so items added to AllFiles here are
            // the ones the form was given.
            Converter.ConvertFile.Form.InitializeList(Converter.ConvertFile.AllFiles);
            return Converter.ConvertFile.Form;
        }

        public static List<Converter.ConvertFile> GetAllFiles()
        {
            return Converter.ConvertFile.AllFiles;
        }

        /// <summary>
        /// Returns 0 whether or not a form exists to save.
        /// </summary>
        public static int SaveFormConfig()
        {
            if (Converter.ConvertFile.Form != null)
            {
                Converter.ConvertFile.Form.SaveFormConfig();
            }
            return 0;
        }

        public static void EnableStart([MarshalAs(UnmanagedType.U1)] bool status)
        {
            if (Converter.ConvertFile.Form != null)
            {
                Converter.ConvertFile.Form.EnableStart(status);
            }
        }

        /// <summary>
        /// Needs CreateForm to have run; the ID must be new, since Dictionary.Add throws on a key
        /// already present.
        /// </summary>
        public static int Add(String fileName, String artist, String album, String status, String path, string ImageUrl, int Downloaded, int Converted, uint ID)
        {
            Converter.ConvertFile file = new Converter.ConvertFile(fileName, artist, album, status, path, Downloaded, Converted, ID);
            // With a null ImageUrl the field keeps its default null.
            if (ImageUrl != null)
            {
                file.ImageUrl = ImageUrl;
            }
            Converter.ConvertFile.AllFiles.Add(file);
            Converter.ConvertFile.FilesMap.Add(ID, file);
            Converter.ConvertFile.Form.AddNewFile(file);
            return 0;
        }

        /// <summary>
        /// Removes the item from the list and from the lookup only; returns 0 in every case.
        /// </summary>
        public static int Remove(Converter.ConvertFile Item)
        {
            Converter.ConvertFile.AllFiles.Remove(Item);
            // Casting the stored int back to uint gives the same key that Add used.
            Converter.ConvertFile.FilesMap.Remove((uint)Item.converterID);
            return 0;
        }

        public static void AddFormat(String FormatStr)
        {
            Converter.ConvertFile.Form.AddFormat(FormatStr);
        }

        /// <summary>
        /// Reads a status record by byte offset: ID at 0, state at 8, downloaded bytes at 16,
        /// converted bytes at 20, and text at 24, 52, 80 and 108.
        /// </summary>
        public unsafe static int ReportItemStatus(Converter.ConvertItemStatus* ItemStatus)
        {
            Converter.ConvertFile file = null;
            // A null pointer and an unknown ID both return the same negative code; only a matched
            // item returns 0.
            if (ItemStatus == null)
            {
                return -2147467259;
            }
            byte* raw = (byte*)ItemStatus;
            string groupStatus;
            uint id = *(uint*)raw;
            if (Converter.ConvertFile.FilesMap != null && Converter.ConvertFile.FilesMap.TryGetValue(id, out file) && file != null)
            {
                file.convertedBytes = *(int*)(raw + 20);
                file.downloadedBytes = *(int*)(raw + 16);
                // Each text field is turned into a string through Module1.cnf and overwrites the
                // item's status, name and artist on every report.
                file.status = new string(Module1.cnf((std.ba*)(raw + 24)));
                file.fileName = new string(Module1.cnf((std.ba*)(raw + 80)));
                file.artist = new string(Module1.cnf((std.ba*)(raw + 108)));
                // A bitmap set on the item after it was added is registered with the form on the
                // first report that finds it.
                if (file.ImageWasUpdate == 0 && file.bmp != null)
                {
                    file.image = Converter.ConvertFile.Form.AddImage(file.bmp);
                    file.ImageWasUpdate = 1;
                }
                // The state code picks the group label; for example state 2 gives "Currently
                // working".
                int state = *(int*)(raw + 8);
                switch (state)
                {
                    case 0:
                    {
                        groupStatus = "Queued";
                        break;
                    }
                    case 1:
                    {
                        groupStatus = "Initialize";
                        break;
                    }
                    case 2:
                    {
                        groupStatus = "Currently working";
                        break;
                    }
                    case 3:
                    {
                        groupStatus = "Canceled by user";
                        break;
                    }
                    case 5:
                    {
                        groupStatus = "Errors";
                        break;
                    }
                    case 6:
                    {
                        groupStatus = "Completed";
                        break;
                    }
                    // Code 4 and any other unlisted code fall here and are grouped as
                    // "Initialize".
                    default:
                    {
                        groupStatus = "Initialize";
                        break;
                    }
                }
                // Regrouping is done only when the label actually changes, and the row itself is
                // redrawn on every report.
                if (groupStatus != file.statusForGrouping)
                {
                    file.statusForGrouping = groupStatus;
                    Converter.ConvertFile.Form.RefreshGroups();
                }
                Converter.ConvertFile.Form.RefreshFile(file);
                // Only the first error report shows the text at offset 52; later ones stay silent
                // until a parameterless constructor sets the flag again.
                if (state == 5 && Converter.ConvertFile.ShowErrorMessage != 0)
                {
                    Converter.ConvertFile.ShowErrorMessage = 0;
                    Converter.ConvertFile.Form.ShowError(new string(Module1.cnf((std.ba*)(raw + 52))));
                }
                return 0;
            }
            return -2147467259;
        }

        public static void RefreshFile(Converter.ConvertFile Item)
        {
            Converter.ConvertFile.Form.RefreshFile(Item);
        }

        /// <summary>
        /// Form is static, so disposing any single item disposes the one shared window.
        /// </summary>
        protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            if (disposing)
            {
                if (Converter.ConvertFile.Form != null)
                {
                    Converter.ConvertFile.Form.Dispose();
                }
            }
        }

        /// <summary>
        /// Suppresses finalization after releasing the form.
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
            System.GC.SuppressFinalize(this);
        }
    }
}
