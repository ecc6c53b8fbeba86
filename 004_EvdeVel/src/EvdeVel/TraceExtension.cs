/*
 * Logs the raw SOAP XML of calls to two fixed text files. It does this by putting an in-memory
 * buffer between the serializer and the network stream. ChainStream stores the wire stream and
 * hands out the buffer. ProcessMessage then copies outgoing messages from the buffer to the log
 * and the wire, and copies incoming ones from the wire into the buffer and the log. The
 * initializer values are computed but Initialize does nothing with them, so the constant paths are
 * the ones written.
 */
namespace EvdeVel {
    using System;
    using System.Web.Services.Protocols;
    using System.Web.Services.Description;
    using System.IO;


    /// <summary>
    /// Placing this on a web method makes the runtime run TraceExtension for that method.
    /// </summary>
    [AttributeUsage(AttributeTargets.Method)]
    public class TraceExtensionAttribute : SoapExtensionAttribute {
        int _priority;
        public override Type ExtensionType {
            get { return typeof(TraceExtension); }
        }

        public override int Priority {
            get { return _priority;  }
            set { _priority = value; }
        }

        public string FileName {
              get;
              set;
        }
    }

    public class TraceExtension : SoapExtension {
        Stream oldstream;
        Stream newstream;
        public const string LogFile_Out = @"C:\Temp\Log_out.txt";
        public const string LogFile_In  = @"C:\Temp\Log_in.txt";

        /// <summary>
        /// oldstream is the wire stream; newstream is the buffer the serializer writes to and reads
        /// from.
        /// </summary>
        public override Stream ChainStream(Stream stream) {
              oldstream = stream;
              newstream = new MemoryStream();
              return newstream;
        }

        public override object GetInitializer(LogicalMethodInfo methodInfo, SoapExtensionAttribute attribute) {
              return ((TraceExtensionAttribute)attribute).FileName;
        }

        public override object GetInitializer(Type serviceType) {
              return @"C:\Temp\" + serviceType.FullName + @".txt";
        }

        public override void Initialize(object initializer)
        {
        }

        public override void ProcessMessage(SoapMessage message) {
              switch (message.Stage) {
                    case SoapMessageStage.AfterSerialize:
                    WriteOutput( message );
                    break;

                    case SoapMessageStage.BeforeDeserialize:
                    WriteInput( message );
                    break;

                    case SoapMessageStage.AfterDeserialize:
                    break;

                    case SoapMessageStage.BeforeSerialize:
                    break;

                    // Any other stage throws.
                    default:
                    throw new Exception("invalid stage");
              }
        }
        public void WriteOutput(SoapMessage message) {
              // Rewinds so the whole serialized request is read from its start.
              newstream.Position = 0;
              FileStream _fs = new FileStream(LogFile_Out, FileMode.OpenOrCreate, FileAccess.Write);
              StreamWriter _sw = new StreamWriter(_fs);
              // Seeking to the end makes each message append to the log.
              _sw.BaseStream.Seek(0, SeekOrigin.End);

              _sw.WriteLine(message.Url);
              _sw.Flush();

              // Flushing the URL line first keeps it ahead of the body, which Copy writes through
              // its own writer.
              Copy(newstream, _fs);
              _sw.Close();

              newstream.Position = 0;
              // Forwards the buffered request to the wire; without this copy nothing is sent.
              Copy(newstream, oldstream);
              _sw.Close();
        }

        public void WriteInput(SoapMessage message) {
              // Reads the entire response from the wire into the buffer before logging.
              Copy(oldstream, newstream);
              FileStream _fs = new FileStream(LogFile_In, FileMode.OpenOrCreate, FileAccess.Write);
              StreamWriter _sw = new StreamWriter(_fs);
              _sw.BaseStream.Seek(0, SeekOrigin.End);

              _sw.WriteLine(message.Url);
              _sw.WriteLine("--- SOAP Data ---");

              _sw.Flush();
              
              newstream.Position = 0;
              Copy(newstream, _fs);

              _sw.Flush();
              _sw.WriteLine("--- End ---");
              _sw.Close();

              // Rewinds so deserialization reads the response from its first byte.
              newstream.Position = 0;

        }

        /// <summary>
        /// Reads from the current position to the end and writes the text plus a newline. The
        /// writer is flushed but not disposed, so the target stream stays open.
        /// </summary>
        void Copy(Stream from, Stream to)
        {
              TextReader reader = new StreamReader(from);
              StreamWriter writer = new StreamWriter(to);
              writer.WriteLine( reader.ReadToEnd() );
              writer.Flush();
        }
    }
}
