/*
 * Holds a text document's bytes in one shared stream and exposes them as UTF-8 text, as printable
 * output and as a sequence of lines. Content up to 4096 bytes stays in a MemoryStream; larger
 * content is copied to a temporary file. GetText, SetText, AppendText and PrependText all go
 * through the Stream property, which loads the object on first use and otherwise starts an empty
 * stream. Saving copies the stream into the store, loading copies the store into a fresh stream,
 * and FlushChanges lets listeners push pending edits before serialization or enumeration.
 * TextObjectEnumerator reads a temporary-file snapshot line by line and fails once TextChanged has
 * been raised.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Printing;
using System.IO;
using System.Runtime.Serialization;
using System.Text;
using System.Windows.Forms;
using Galrilin.Phoenix.Core.Logging;
using Galrilin.Phoenix.Core.Objects.Common.Messages;
using Galrilin.Phoenix.Core.Printing;
using Galrilin.Phoenix.Core.Services;
using Galrilin.Phoenix.Core.Threading;
using Galrilin.Phoenix.Core.Types;
using Galrilin.Phoenix.Core.Utils;

namespace Galrilin.Phoenix.Core.Objects.Common.Text
{
    /// <summary>
    /// This object reperesents a text file within Phoenix.
    /// </summary>
    /// <remarks>
    /// Each time you call Stream, the call is reconstructed.  In this way it is used much like a text file
    /// in that you have to first read it(Stream reads are akin to streamreader.text/readline commands) before
    /// you can write to it(which is akin to the append command).  This functionality was modeled off of the 
    /// System.IO.StreamReader class.  Read from it once, write to it once, etc.
    /// </remarks>
    [Serializable]
    [AssignableAsSource]
    [DisplayableObject]
    [FriendlyName(typeof(TextObject), "Galrilin.Phoenix.Core.Objects.Common.Messages", "textobject.friendly.name")]
    public class TextObject : StreamableObjectBase, IPrintable, IEnumerable<string>
    {
        /// <summary>
        /// Byte threshold used by loadStream and checkStream. Content strictly longer than this,
        /// 4097 bytes or more, is copied to a temporary file, while 4096 bytes or fewer stay in
        /// memory.
        /// </summary>
        private const int IN_MEMORY_LIMIT = 4096;

        /// <summary>
        /// Serialized string content. DoLoad moves it into the stream and clears it. While it is
        /// non-null, LastSaveSerializedData reports false and DoesObjectRequireStreamSave reports
        /// true.
        /// </summary>
        private string text;
        private bool isRtf;

        public TextObject()
            : this(Guid.NewGuid())
        {
        }

        /// <summary>
        /// Image index shared by all instances; -1 means it has not been loaded from resources yet.
        /// </summary>
        [NonSerialized] private static int textObjectImageIndex = -1;

        /// <summary>
        /// Path of the temporary file most recently created to hold the content. loadStreamTmpFile
        /// tries to delete the previous file before creating a new one.
        /// </summary>
        [NonSerialized] private string tmpFileName = string.Empty;
        /// <summary>
        /// Never null, because the setter maps null to ResourceString.Empty.
        /// </summary>
        private ResourceString caption = ResourceString.Empty;

        /// <summary>
        /// Defines the default font for this text object. 
        /// </summary>
        [NonSerialized] public static readonly Font DefaultFont = new Font("Courier New", 10);

        private bool useMonotypeFont = true;

        public TextObject(Guid id)
            : base(id)
        {
            // Subscribes to the service manager's Stopping event so the stream, and any
            // temporary-file handle, is closed at shutdown. The serialization constructor does not
            // subscribe.
            attachEvents();
        }

        /// <summary>
        /// textStream is NonSerialized, so a deserialized instance starts with no stream and gets
        /// one on its first Stream access.
        /// </summary>
        protected TextObject(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }

        #region Properties
        public bool UseMonotypeFont
        {
            get { return useMonotypeFont; }
            set
            {
                // Equal values are ignored, so Modified and Refresh happen only on an actual
                // change.
                if (useMonotypeFont != value)
                {
                    useMonotypeFont = value;
                    Modified = true;
                    Refresh();
                }
            }
        }

        /// <summary>
        /// Returns a stream representing the underlying data for this TextObject.
        /// This stream is likely to be too large in memory, so please use LoadFile to load a file instead.
        /// </summary>
        public Stream Stream
        {
            get
            {
                // A null stream first triggers Load through checkLoaded, which may fill
                // textStream. If it is still null afterwards, an empty MemoryStream is created, so
                // this getter does not return null.
                if (textStream == null)
                {
                    checkLoaded();
                    if (textStream == null)
                    {
                        loadStream(null);
                    }
                }
                return textStream;
            }
            set
            {
                // Copies value into a new stream, in memory or in a temporary file depending on
                // its size, and raises TextChanged. Unlike LoadFile, it does not set Modified or
                // mark dependents out of date.
                loadStream(value);
                FireTextChangeEvent();
            }
        }

        /// <summary>
        /// Copies the file's bytes into this object's own stream, then marks the object modified,
        /// marks dependents out of date, raises TextChanged and refreshes. The file is closed in
        /// the finally block because the content no longer depends on it once copied.
        /// </summary>
        public void LoadFile(string fileName)
        {
            FileStream fileStream = null;
            try
            {
                fileStream = File.Open(fileName, FileMode.Open, FileAccess.Read);
                loadStream(fileStream);
                Modified = true;
                SetDependentsAsOutOfDate();
                FireTextChangeEvent();
                Refresh();
            }
            finally
            {
                if (fileStream != null)
                {
                    fileStream.Close();
                }
            }
        }

        /// <remarks>
        /// This setter/getter has been silently replaced with an internal storage stream.   For more information 
        /// about the stream based approach look at this classes summary notes.
        /// </remarks>
        public string Text
        {
            // Each read decodes the whole stream, and each write first compares against the full
            // current text.
            get { return GetText(); }
            set { SetText(value); }
        }

        /// <summary>
        /// Caption to be used in lieu of Name where applicable.  
        /// </summary>
        public ResourceString Caption
        {
            get { return caption; }
            set
            {
                if (caption != value)
                {
                    caption = (value == null) ? ResourceString.Empty : value;
                    Modified = true;
                }
            }
        }

        public event EventHandler TextChanged
        {
            add { textChanged += value; }
            remove { textChanged -= value; }
        }

        #endregion

        public override string ToString()
        {
            // Returns the full content, which means reading the whole stream.
            return GetText();
        }

        public static int TextObjectImageIndex
        {
            get
            {
                // Loaded on first access and cached in the static field; -1 marks the
                // not-yet-loaded state.
                if (textObjectImageIndex == -1)
                {
                    textObjectImageIndex = ResourceUtils.GetImageFromResource(typeof(TextObject),
                        "Galrilin.Phoenix.Core.Images.text.png");
                }
                return textObjectImageIndex;
            }
        }


        public static string TextObjectObjectType
        {
            get { return "TextObject"; }
        }

        public override int ImageIndex
        {
            get { return TextObjectImageIndex; }
        }

        public override string ObjectType
        {
            get { return TextObjectObjectType; }
        }

        protected override ResourceString GetInitialObjectName()
        {
            return ResourceStringHelper.GetObjectsResourceString("text.object.initial.name");
        }

        protected override bool DetermineCanBeParentedTo(IObject obj)
        {
            // Only folders can be parents, and the base rules must allow it as well.
            return obj is FolderObject && base.DetermineCanBeParentedTo(obj);
        }

        /// <summary>
        /// Chooses between RichTextBox-based RTF printing and plain TextPrintDocument printing.
        /// Setting it does not mark the object modified.
        /// </summary>
        public bool IsRtf
        {
            get { return isRtf; }
            set { isRtf = value; }
        }



        public override bool LastSaveSerializedData
        {
            // True only when the base reports true and no serialized text string is still waiting
            // to be moved into the stream.
            get { return base.LastSaveSerializedData && text == null; }
            protected set { base.LastSaveSerializedData = value; }
        }

        protected override void PrepareForSerialization()
        {
            // Raises FlushChanges so listeners can write pending edits into the stream before the
            // base class serializes.
            Flush();
            base.PrepareForSerialization();
        }

        public PrintResult Print(bool showDialog)
        {
            if (IsRtf)
            {
                return printRtf(showDialog);
            }
            return printPlainText(showDialog);
        }


        public PrintResult Print(int pageStart, IPrintSettings settings)
        {
            if (IsRtf)
            {
                // This overload never shows a dialog and prints to the printer given by
                // settings.PageSettings.
                return printRtf(false, settings);
            }
            return printPlainText(false, settings);
        }

        public void PrintPreview()
        {
            if (!IsRtf)
            {
                printPreviewPlainText();
            }
            else
            {
                printPreviewRtf();
            }
        }

        /// <summary>
        /// Renders the RTF through a RichTextBox. Any exception that reaches this method is logged
        /// and returned as a Failed result carrying the exception's message.
        /// </summary>
        private PrintResult printRtf(bool showDialog, IPrintSettings settings = null)
        {
            PrintResult result = null;
            try
            {
                // RichTextBox is a Windows Forms control, so it is created, filled and printed
                // inside UIThread.Execute.
                UIThread.Execute(delegate
                {
                    using (RichTextBox textBox = new RichTextBox())
                    {
                        textBox.CreateControl();

                        textBox.Rtf = GetText();

                        PrintDocument document = new PrintDocument {DocumentName = FullName};
                        if (settings != null)
                        {
                            document.PrinterSettings = settings.PageSettings.PrinterSettings;
                        }
                        // charFrom is the index of the next character to print and is carried
                        // across PrintPage calls. RtfPrinter.Print advances it by ref, and its
                        // return value sets HasMorePages. BeginPrint resets it to 0 so every print
                        // run starts at the first character.
                        int charFrom = 0;
                        document.BeginPrint += delegate { charFrom = 0; };
                        document.PrintPage += delegate(Object sender, PrintPageEventArgs e)
                        {
                            e.HasMorePages = RtfPrinter.Print(textBox, ref charFrom, e);
                        };

                        if (showDialog)
                        {
                            // Selection and page ranges are disabled, so the whole document
                            // prints. OK prints and returns Success; any other dialog result
                            // returns Cancelled without printing.
                            using (PrintDialog dialog = ServiceManager.PrintingService.CreateDefaultPrintDialog())
                            {
                                dialog.Document = document;
                                dialog.AllowSelection = false;
                                dialog.AllowSomePages = false;
                                if (dialog.ShowDialog() == DialogResult.OK)
                                {
                                    document.Print();
                                    result = PrintResult.Success;
                                }
                                else
                                {
                                    result = PrintResult.Cancelled;
                                }
                            }
                        }
                        else
                        {
                            document.Print();
                            result = PrintResult.Success;
                        }
                    }
                });
            }
            catch (Exception ex)
            {
                LoggingServiceProxy.Error("Exception Printing", ex);
                result = new PrintResult(PrintResultType.Failed, ResourceString.FromException(ex));
            }
            return result;
        }

        private PrintResult printPlainText(bool showDialog, IPrintSettings settings = null)
        {
            PrintResult result = null;
            try
            {
                // Plain text always prints in DefaultFont (Courier New, 10 point) with Name as the
                // document name, whereas the RTF path uses FullName.
                TextPrintDocument document = new TextPrintDocument {DocumentName = Name, Text = GetText(), Font = DefaultFont};
                if (settings != null)
                {
                    document.PrinterSettings = settings.PageSettings.PrinterSettings;
                }

                if (showDialog)
                {
                    using (PrintDialog dialog = ServiceManager.PrintingService.CreateDefaultPrintDialog())
                    {
                        dialog.Document = document;
                        dialog.AllowSelection = false;
                        dialog.AllowSomePages = false;
                        if (dialog.ShowDialog() == DialogResult.OK)
                        {
                            document.Print();
                            result = PrintResult.Success;
                        }
                        else
                        {
                            result = PrintResult.Cancelled;
                        }
                    }
                }
                else
                {
                    document.Print();
                    result = PrintResult.Success;
                }
            }
            catch (Exception ex)
            {
                LoggingServiceProxy.Error("Exception Printing", ex);
                result = new PrintResult(PrintResultType.Failed, ResourceString.FromException(ex));
            }
            return result;
        }

        private void printPreviewRtf()
        {
            try
            {
                // Uses the same RichTextBox page loop as printRtf, shown in a preview window
                // instead of being sent to a printer.
                UIThread.Execute(delegate
                {
                    using (RichTextBox textBox = new RichTextBox())
                    {
                        textBox.CreateControl();

                        textBox.Rtf = GetText();

                        PrintDocument document = new PrintDocument {DocumentName = FullName};

                        int charFrom = 0;
                        // Each run of the document raises BeginPrint, including a print started
                        // from the preview window, so charFrom restarts at 0 rather than
                        // continuing from the last page rendered.
                        document.BeginPrint += delegate { charFrom = 0; };
                        document.PrintPage += delegate(Object sender, PrintPageEventArgs e)
                        {
                            e.HasMorePages = RtfPrinter.Print(textBox, ref charFrom, e);
                        };
                        using (PrintPreviewDialog preview = new PrintPreviewDialog())
                        {
                            preview.Document = document;
                            preview.ShowDialog();
                        }
                    }
                });
            }
            catch (Exception ex)
            {
                // Preview failures are only logged; nothing is reported back to the caller.
                LoggingServiceProxy.Error("Exception Printing", ex);
            }
        }

        private void printPreviewPlainText()
        {
            try
            {
                TextPrintDocument document = new TextPrintDocument {DocumentName = Name, Text = GetText(), Font = DefaultFont};

                using (PrintPreviewDialog preview = new PrintPreviewDialog())
                {
                    preview.Document = document;
                    preview.ShowDialog();
                }
            }
            catch (Exception ex)
            {
                LoggingServiceProxy.Error("Exception Printing", ex);
            }
        }

        /// <summary>
        /// The single shared stream. All readers and writers share its position, which is why
        /// GetText, storeText and the copy helpers rewind it. Its content is persisted through
        /// DoSave and DoLoad rather than serialization.
        /// </summary>
        [NonSerialized] private Stream textStream;


        /// <summary>
        /// A non-empty stored stream takes precedence. Otherwise a serialized text string, if
        /// present, is moved into a MemoryStream and cleared so it is not applied again. If both
        /// are empty, textStream is left as it is.
        /// </summary>
        protected override void DoLoad(Stream stream)
        {
            if (stream != null && stream.Length > 0)
            {
                loadStream(stream);
            }
            else if (text != null)
            {
                storeText(text);
                text = null;
            }
        }

        private void loadStreamTmpFile(Stream stream)
        {
            try
            {
                // Releases the old stream and tries to remove the previous temporary file.
                // Failures here are ignored, so a locked or missing file does not stop the load.
                if (textStream != null)
                    textStream.Close();
                IOUtils.TryDeleteFile(tmpFileName, 5);
            }
            catch (Exception)
            {
            }

            // Each spill creates a new temporary file. The file is reopened read-write so later
            // appends can write straight into it.
            tmpFileName = IOUtils.CreateTempFile(".txt");
            writeStreamToFile(stream, tmpFileName);
            textStream = File.Open(tmpFileName, FileMode.Open, FileAccess.ReadWrite);
        }

        private void loadStream(Stream stream)
        {
            // The current stream is closed first, so the previous content is dropped before the
            // new copy is made.
            close();
            if (stream == null)
            {
                // A null source gives an empty in-memory stream. A 5000-byte source goes to a
                // temporary file; a 4096-byte source is copied into memory.
                textStream = new MemoryStream();
            }
            else if (stream.Length > IN_MEMORY_LIMIT)
            {
                // If the stream is larger than our in-memeory limit, write it to file and open as stream
                loadStreamTmpFile(stream);
            }
            else
            {
                MemoryStream mem = new MemoryStream();
                writeToStream(stream, mem);
                textStream = mem;
            }
        }

        private static void writeToStream(Stream source, Stream target)
        {
            byte[] buffer = new byte[2048];

            // Copying always starts at 0 regardless of the source's position, so the source must
            // be seekable. For example, a 5000-byte source takes reads of 2048, 2048 and 904
            // bytes.
            source.Position = 0;
            int count;
            while ((count = source.Read(buffer, 0, buffer.Length)) > 0)
            {
                target.Write(buffer, 0, count);
            }
            target.Flush();
            // The target is rewound so the next read sees the copied bytes from the start.
            target.Position = 0;
        }

        protected override void DoSave(Stream stream)
        {
            // BeforeSave is raised first, so subscribers can update the text before it is copied.
            OnBeforeSave(new EventArgs());

            LastSaveSerializedData = true;
            // Uses the field rather than the property, so an object whose stream was never created
            // writes nothing. The copy starts at 0 and leaves textStream positioned at its end.
            if (textStream != null)
            {
                byte[] buffer = new byte[2048];
                textStream.Position = 0;
                int count;
                while ((count = textStream.Read(buffer, 0, buffer.Length)) > 0)
                {
                    stream.Write(buffer, 0, count);
                }
            }
        }

        private void checkLoaded()
        {
            // Triggers Load only while the base reports the object as not loaded.
            if (!Loaded)
            {
                Load();
            }
        }

        protected virtual void OnBeforeSave(EventArgs e)
        {
            if (onBeforeSave != null)
            {
                onBeforeSave(this, e);
            }
        }

        protected virtual void OnFlushChanges(EventArgs e)
        {
            if (onFlushChanges != null)
            {
                onFlushChanges(this, e);
            }
        }

        [field: NonSerialized] private event EventHandler textChanged;
        [field: NonSerialized] private event EventHandler<EventArgs> onBeforeSave;
        [field: NonSerialized] private event EventHandler<EventArgs> onFlushChanges;

        /// <summary>
        /// Raised prior to saving the object
        /// </summary>
        public event EventHandler<EventArgs> BeforeSave
        {
            add { onBeforeSave += value; }
            remove { onBeforeSave -= value; }
        }

        /// <summary>
        /// This is the point where the "Text" is actually extracted from the file.
        /// </summary>
        public event EventHandler<EventArgs> FlushChanges
        {
            add { onFlushChanges += value; }
            remove { onFlushChanges -= value; }
        }

        public virtual void Flush()
        {
            // Only raises FlushChanges; the stream itself is not touched.
            OnFlushChanges(new EventArgs());
        }

        public void WriteToFile(string path)
        {
            // Makes sure the content is loaded, then copies it from position 0 into the file at
            // path.
            checkLoaded();
            writeStreamToFile(Stream, path);
        }

        public void WriteToStream(Stream stream)
        {
            // Rewinds Stream and copies it into stream. The target is left rewound to 0, and
            // Stream is left positioned at its end.
            writeToStream(Stream, stream);
        }

        private static void writeStreamToFile(Stream stream, string path)
        {
            // File.Create overwrites any existing file, and a null source produces an empty file.
            FileStream fileStream = File.Create(path);
            byte[] buffer = new byte[2048];
            if (stream != null)
            {
                if (stream.Position != 0)
                {
                    stream.Position = 0;
                }
                int count;
                while ((count = stream.Read(buffer, 0, buffer.Length)) > 0)
                {
                    fileStream.Write(buffer, 0, count);
                }
            }
            fileStream.Flush();
            fileStream.Close();
        }

        /// <summary>
        /// Reads the text through the stream that replaced the accessor.
        /// </summary>
        public string GetText()
        {
            if (Stream != null)
            {
                // Rewinds before reading so the whole content is returned, and rewinds again in
                // the finally block so the next reader also starts at 0.
                ResetStream();
                try
                {
                    UTF8Encoding encoding = new UTF8Encoding(false);
                    // The reader is left undisposed, because disposing a StreamReader also closes
                    // its underlying stream, which here is the shared Stream.
                    StreamReader reader = new StreamReader(Stream, encoding);
                    return reader.ReadToEnd();
                }
                catch (Exception e2)
                {
                    // A read failure returns the exception's message in place of the text.
                    return e2.Message;
                }
                finally
                { 
                    ResetStream(); 
                }
            }
            return string.Empty;
        }

        public void ResetStream()
        {
            // Rewinds the shared stream to 0 and flushes it. The enumerator and internal-source
            // copying call this before working from the start of the stream.
            if (Stream != null)
            {
                Stream.Seek(0, SeekOrigin.Begin);
                Stream.Position = 0;
                Stream.Flush();
            }
        }

        /// <summary>
        /// Replaces the underlying binary data for this object
        /// </summary>
        public void SetText(string text)
        {
            // Comparing against the full current text means that setting the same value neither
            // marks the object modified nor raises TextChanged. LastSaveSerializedData is set to
            // true in both cases.
            if (GetText() != text)
            {
                storeText(text);
                Modified = true;
                SetDependentsAsOutOfDate();
                FireTextChangeEvent();
            }
            LastSaveSerializedData = true;
        }

        protected override bool DoesObjectRequireStreamSave()
        {
            // Forces a stream save while a serialized text string has not yet been moved into the
            // stream.
            return base.DoesObjectRequireStreamSave() || text != null;
        }

        private void storeText(string text)
        {
            // Replaces the stream with a new MemoryStream holding the text as UTF-8 without a byte
            // order mark, so "héllo" takes 6 bytes. Text stored this way stays in memory whatever
            // its size.
            close();
            textStream = new MemoryStream();
            // The writer is not disposed, because disposing it would close textStream.
            StreamWriter writer = new StreamWriter(textStream, new UTF8Encoding(false));
            writer.Write(text);
            writer.Flush();

            //reset the textStream here.  If we didnt, the next read may place the stream index in the middle of the text.
            textStream.Position = 0;
            textStream.Seek(0, SeekOrigin.Begin);

            Refresh();
        }

        public void AppendText(string append)
        {
            // Null or empty input does nothing. Otherwise the new text is encoded into its own
            // stream and copied onto the end of Stream in place, and checkStream then moves
            // content over IN_MEMORY_LIMIT into a temporary file.
            if (!String.IsNullOrEmpty(append))
            {
                MemoryStream newStream = new MemoryStream();
                StreamWriter writer = new StreamWriter(newStream, new UTF8Encoding(false));
                writer.Write(append);
                writer.Flush();
                // Placing Stream first makes appendStreams write into it directly instead of
                // building a temporary file.
                List<Stream> streams = new List<Stream> {Stream, newStream};
                appendStreams(streams);
                checkStream();
                Modified = true;
                SetDependentsAsOutOfDate();
                FireTextChangeEvent();
            }
        }

        /// <summary>
        /// Concatenates the streams in list order. When the first entry is this object's Stream,
        /// that stream is the target and the others are copied after its end. Otherwise every
        /// stream is copied from position 0 into a new temporary file, which is then loaded through
        /// LoadFile and replaces the current content.
        /// </summary>
        private void appendStreams(List<Stream> streams)
        {
            Stream target;
            string tmpFileName = string.Empty;

            if (streams[0] == Stream)
            {
                target = Stream;
            }
            else
            {
                tmpFileName = IOUtils.CreateTempFile("txt");
                target = File.OpenWrite(tmpFileName);
            }

            byte[] buffer = new byte[2048];
            foreach (Stream stream in streams)
            {
                if (stream != null)
                {
                    // The target itself contributes no bytes; seeking it to its end makes the
                    // following writes append.
                    if (target == stream)
                    {
                        target.Seek(0, SeekOrigin.End);
                    }
                    else
                    {
                        if (stream.Position != 0)
                        {
                            stream.Position = 0;
                        }
                        int count;
                        while ((count = stream.Read(buffer, 0, buffer.Length)) > 0)
                        {
                            target.Write(buffer, 0, count);
                        }
                    }
                }
            }

            // Only the temporary-file path reaches this point. LoadFile copies the file into a
            // fresh stream, sets Modified and raises TextChanged.
            if (!String.IsNullOrEmpty(tmpFileName))
            {
                target.Flush();
                target.Close();
                LoadFile(tmpFileName);
            }
        }

        /// <summary>
        /// Determine if we should chop off the beginning
        /// of the stream and write it to file.  
        /// </summary>
        private void checkStream()
        {
            // Only an in-memory stream is moved. With 4000 bytes stored, appending 200 gives 4200,
            // which is over 4096, so the content is written to a new temporary file and textStream
            // becomes that file, opened read-write. A stream that is already a file is left
            // unchanged.
            if (Stream is MemoryStream && Stream.Length > IN_MEMORY_LIMIT)
            {
                tmpFileName = IOUtils.CreateTempFile(".txt");
                writeStreamToFile(Stream, tmpFileName);
                textStream = File.Open(tmpFileName, FileMode.Open, FileAccess.ReadWrite);
            }
        }

        public void PrependText(string prepend)
        {
            if (!String.IsNullOrEmpty(prepend))
            {
                MemoryStream newStream = new MemoryStream();
                StreamWriter writer = new StreamWriter(newStream, new UTF8Encoding(false));
                writer.Write(prepend);
                writer.Flush();
                // Placing the new text first sends appendStreams down the temporary-file path. The
                // combined content then replaces the stream through LoadFile, which already marks
                // the object modified and raises TextChanged before this method raises TextChanged
                // again.
                List<Stream> streams = new List<Stream> {newStream, Stream};
                appendStreams(streams);
                checkStream();
                FireTextChangeEvent();
            }
        }

        public void FireTextChangeEvent()
        {
            // Writing through the Stream property directly raises nothing, so callers can raise
            // the event here. Any open TextObjectEnumerator fails on its next use after this
            // fires.
            if (textChanged != null)
            {
                textChanged(this, EventArgs.Empty);
            }
        }

        protected override void Dispose(bool disposing)
        {
            // The stream is closed before base disposal.
            close();
            base.Dispose(disposing);
        }

        private void close()
        {
            //actually close instead of flush here
            if (textStream != null)
            {
                textStream.Close();
                textStream = null;
            }
        }

        protected override void DetachEvents()
        {
            // Unsubscribes from shutdown and drops every subscriber of the three private events.
            ServiceManager.GetServiceManager().Stopping -= TextObject_Stopping;
            textChanged = null;
            onBeforeSave = null;
            onFlushChanges = null;
            base.DetachEvents();
        }

        private void attachEvents()
        {
            ServiceManager.GetServiceManager().Stopping += TextObject_Stopping;
        }

        private void TextObject_Stopping(object sender, EventArgs e)
        {
            // Closes the stream when the service manager stops, releasing any temporary-file
            // handle.
            close();
        }

        /// <summary>
        /// Iterates over the end of the contents of the text object.
        /// If the text object already contains data, then this method
        /// may throw an exception.
        /// </summary>
        /// <returns>The enumerator</returns>
        public IEnumerator<string> GetEnumerator()
        {
            // FlushChanges is raised first, so pending edits are in the stream before the
            // enumerator copies it.
            Flush();
            return new TextObjectEnumerator(this);
        }

        #region Implementation of IEnumerable

        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
        {
            // Returns the same line enumerator for non-generic enumeration.
            return new TextObjectEnumerator(this);
        }

        #endregion
    }

    /// <summary>
    /// Enumerates all lines in a text object.
    /// The source text must not be changed by any process
    /// while this enumerator is in use. An exception will be
    /// thrown if this happens while the enumerator is in use.
    /// </summary>
    public class TextObjectEnumerator : IEnumerator<string>
    {
        /// <summary>
        /// Byte length of the object's stream at the moment the enumerator was created.
        /// </summary>
        private readonly long _OriginalTextLength;
        /// <summary>
        /// Reads the temporary-file copy, not the object's own stream. It becomes null after
        /// Dispose(true).
        /// </summary>
        private StreamReader _Reader;
        private bool _Disposed;
        /// <summary>
        /// Set by TextChanged. Once it is true, every later Current, MoveNext or Reset throws.
        /// </summary>
        private bool _TextChanged;

        /// <summary>
        /// Empty until the first MoveNext, and again after Reset.
        /// </summary>
        private string m_Current = string.Empty;

        /// <summary>
        /// Enumerates the lines in the supplied text object
        /// </summary>
        /// <param name="text">The text object whos contents should be enumerated</param>
        /// <exception cref="System.ArgumentNullException">Thrown if the supplied Text parameter is null</exception>
        public TextObjectEnumerator(TextObject text)
        {
            if (text == null)
                throw new ArgumentNullException("text");

            // Subscribes to TextChanged before taking the snapshot, records the stream length and
            // copies the whole content into a new temporary file. Lines are then read from that
            // copy, so enumeration sees the text as it was at construction.
            Text = text;
            Text.ResetStream();
            Text.TextChanged += OnTextObjectTextChanged;
            _OriginalTextLength = Text.Stream.Length;

            string tempFileName = IOUtils.CreateTempFile(".txt");

            using (FileStream fs = new FileStream(tempFileName, FileMode.OpenOrCreate))
            {
                // The using block closes the file before the reader reopens it by path.
                Text.WriteToStream(fs);
            }

            _Reader = new StreamReader(tempFileName);
            _TextChanged = false;
        }

        private void OnTextObjectTextChanged(object sender, EventArgs eventArgs)
        {
            _TextChanged = true;
        }

        /// <summary>
        /// Destructor for the TextObjectEnumerator
        /// </summary>
        ~TextObjectEnumerator()
        {
            // Passes false, so the managed reader is not touched during finalization.
            Dispose(false);
        }

        /// <summary>
        /// The text object being enumerated
        /// </summary>
        public TextObject Text { get; private set; }

        #region Implementation of IEnumerator<string>

        /// <summary>
        /// Retrieves the current line
        /// </summary>
        public string Current
        {
            get
            {
                // Throws if the enumerator is disposed or the source text has changed.
                AssertObjectState();
                return m_Current;
            }
        }

        /// <summary>
        /// Disposes the current object.
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// This code added to correctly implement the disposable pattern.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            // Only the first call does anything. With disposing true, the reader and its file
            // handle are released; from the finalizer, only the disposed flag is set. Afterwards
            // Current, MoveNext and Reset throw ObjectDisposedException.
            if (!_Disposed)
            {
                if (disposing && _Reader != null)
                {
                    _Reader.Dispose();
                    _Reader = null;
                }

                _Disposed = true;
            }
        }

        #endregion

        #region Implementation of IEnumerator

        object System.Collections.IEnumerator.Current
        {
            get { return Current; }
        }

        /// <summary>
        /// Moves to the next line in the stream
        /// </summary>
        /// <returns>false when there no more lines to be read, true otherwise</returns>
        public bool MoveNext()
        {
            AssertObjectState();

            // Returns false at the end of the copy. ReadLine drops line terminators, so "a\r\nb\n"
            // yields "a", then "b", then false.
            if (_Reader == null || _Reader.EndOfStream)
                return false;

            m_Current = _Reader.ReadLine();

            return true;
        }

        /// <summary>
        /// Reset the enumerator
        /// </summary>
        public void Reset()
        {
            AssertObjectState();

            // Rewinds the copy's underlying stream and clears Current; the snapshot is not
            // retaken.
            _Reader.BaseStream.Seek(0, SeekOrigin.Begin);

            m_Current = string.Empty;
        }

        #endregion

        /// <summary>
        /// Verify that all is good before continuing. Throws an exception if something is wrong.
        /// </summary>
        private void AssertObjectState()
        {
            const string ORIGINAL_TEXT_CHANGED = "The original text object text has changed";
            const string LENGTH_CHANGED = "The original text object length has changed";

            // Checks run in order: disposed first, then a raised TextChanged, then a mismatch
            // between the copy's length and the recorded length.
            if (_Disposed)
                throw new ObjectDisposedException(GetType().FullName);

            if (_TextChanged)
                throw new InvalidOperationException(ORIGINAL_TEXT_CHANGED);

            if (_Reader != null && _Reader.BaseStream.Length != _OriginalTextLength)
                throw new InvalidOperationException(LENGTH_CHANGED);
        }
    }
}
