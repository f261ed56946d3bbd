/*
 * Records NMEA text from a receiver on a serial port. Record opens and configures the port, and
 * for a SiRF chip it first switches the chip to NMEA output and sends a cold start. It then polls
 * the port every 50 ms until the inherited stopFlag becomes true. Each poll passes the raw text
 * through a one-second downsampler and an NMEA line extractor, and any sentences the extractor
 * returns are written to the output and forwarded to the UI. The same file defines the recorder
 * exception types; ComPortException instances can only be built through its static factories,
 * which prefix the message with the port name.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Ports;
using System.Text;
using System.Threading;

using TalriTiaAppUtilities.ComPort;
using TalriTiaNmea.Services.Messages;
using TalriTiaAppUtilities.Time;
using WelleVia.Translation;

namespace WelleVia.Remote.Recorder
{
  public class ReceiverRecordSource : RecordSource
  {
    #region fields

    private string portName;
    private ComPortSettings settings;
    private Chip chip;
    /// <summary>
    /// Keeps state between polls, so Record resets it at the start of each run to drop anything
    /// left over from a previous recording.
    /// </summary>
    private readonly NmeaLinesExtractor nmeaLinesExtractor = new NmeaLinesExtractor();
    #region downsampling

    /// <summary>
    /// Built with a one-second TimeSpan. Every chunk read from the port passes through it before
    /// NMEA extraction, and the last chunk is fed with the stopping flag set.
    /// </summary>
    readonly TextEventDownsampler textBufferDownsampler = new TextEventDownsampler(new TimeSpan(0, 0, 1));

    #endregion

    #endregion // fields

    #region constructors

    public ReceiverRecordSource(string portName, ComPortSettings settings, Chip chip)
    {
      this.portName = portName;
      this.settings = settings.Clone();
      this.chip = chip;
    }

    #endregion

    #region public interface

    /// <summary>
    /// Blocks for the whole recording and reports Launching, Running and Stopped through SetState.
    /// An UnauthorizedAccessException, which SerialPort raises when the port cannot be opened for
    /// access, is rethrown as a busy-port ComPortException.
    /// </summary>
    public override void Record(StreamWriter output, string outputPath, StreamWriter extOutput = null)
    {
      StreamWriter rawStreamWriter = null;
      try
      {
        SetState(RecordSource2.AcquireState.Launching);

        nmeaLinesExtractor.Reset();

        using (var port = new SerialPort(portName))
        {

          // Code page 28591 is set before the settings are applied and set again after Open, so
          // the open port ends up with it whatever Apply did to the encoding.
          port.Encoding = Encoding.GetEncoding(28591);
          settings.Apply(port);
          // A stalled write throws after one second, and the send helpers wrap that as a
          // ComPortException, which ends the recording.
          port.ReadTimeout = 1000;
          port.WriteTimeout = 1000;
          port.Open();
          port.Encoding = Encoding.GetEncoding(28591);

          SetState(RecordSource2.AcquireState.Running);

          // configure receiver to use NMEA at our baud rate
          if (chip == Chip.SiRF)
          {
            ConfigureSirfReceiver(port);
          }

          // Each pass drains whatever has arrived since the last read and then sleeps 50 ms before
          // the next one.
          while (!stopFlag)
          {
            DumpDataFromSerialPort(port, output, rawStreamWriter);
            Thread.Sleep(50);
          }
          // One more read after the loop picks up data that arrived during the last sleep, and it
          // tells the downsampler that this is the final chunk.
          DumpDataFromSerialPort(port, output, rawStreamWriter, true);
          SetState(RecordSource2.AcquireState.Stopped);
          port.Close();
        }
      }
      catch (UnauthorizedAccessException ex)
      {
        throw ComPortException.CreateComPortBusyException(portName, ex);
      }
      finally
      {
        if (rawStreamWriter != null)
        {
          rawStreamWriter.Dispose();
        }
      }
    }

    #endregion

    #region private methods

    private static bool IsHexDigit(char ch)
    {
      return (ch >= '0' && ch <= '9') || (ch >= 'A' && ch <= 'F') || (ch >= 'a' && ch <= 'f');
    }
    private static bool IsEol(char ch)
    {
      return ch == '\n' || ch == '\r';
    }

    /// <summary>
    /// One poll step. Any read failure becomes a read-error ComPortException for this port. Text
    /// reaches the outputs only when the downsampler returns something non-empty and the
    /// extractor's Feed returns true.
    /// </summary>
    private void DumpDataFromSerialPort(SerialPort port, StreamWriter output, StreamWriter rawStreamWriter, bool stopping = false)
    {
      string line = null;
      try
      {
        line = port.ReadExisting();
      }
      catch (Exception ex)
      {
        throw ComPortException.CreateComPortReadError(port.PortName, ex);
      }
      string downsampledText = textBufferDownsampler.FeedAndRead(line, stopping);
      if (!string.IsNullOrEmpty(downsampledText))
      {
        if (rawStreamWriter != null)
        {
          rawStreamWriter.Write(downsampledText);
        }
        // A fresh list is used on each poll, so the joined output and the UI update carry only
        // what Feed added during this call.
        IList<string> messages = new List<string>();
        if (nmeaLinesExtractor.Feed(downsampledText, messages))
        {
          string joinedData = NmeaLinesExtractor.JoinNmeaStrings(messages);
          WriteData(joinedData, output);
          SendStringToUi(messages);
        }
      }
    }

    /// <summary>
    /// Brings a SiRF chip to NMEA output in at most two attempts. Each attempt waits one second and
    /// looks for "$G" in the input. If it is found, NMEA commands are sent and the loop ends
    /// without a re-check. Otherwise a binary switch message is sent and the input is checked again
    /// after another second. If "$G" is still missing, the first attempt sets the port to 4800 baud
    /// and retries, and the second attempt throws. The cold start runs only when the loop exits
    /// through a break, after at most four one-second waits.
    /// </summary>
    private void ConfigureSirfReceiver(SerialPort port)
    {
      for (int attempt = 0; attempt < 2; ++attempt)
      {
        Thread.Sleep(1000);

        var inputLine = port.ReadExisting();
        if (inputLine.Contains("$G"))
        {
          // Assume that NMEA is used.
          ConfigureSirfUsingNmeaProtocol(port);
          break;
        }
        else
        {
          // Assume that SiRF is used.
          ConfigureSirfUsingSirfProtocol(port);
        }

        Thread.Sleep(1000);
        inputLine = port.ReadExisting();
        if (inputLine.Contains("$G"))
        {
          break;
        }
        else
        {
          if (attempt >= 1)
          {
            throw ComPortException.CreateComPortCustomError(port.PortName, WelleViaTranslation.CannotConfigureReceiver());
          }
          else
          {
            // Try to configure receiver with another baudrate
            port.BaudRate = 4800;
          }
        }
      }

      DoSirfColdStart(port);
    }

    private void ConfigureSirfUsingNmeaProtocol(SerialPort port)
    {
      // Sends eight $PSRF103 sentences in turn. A write failure throws a ComPortException, and the
      // remaining sentences are not sent.
      SendNmeaMessage(port, "$PSRF103,00,00,01,01");
      SendNmeaMessage(port, "$PSRF103,04,00,01,01");
      SendNmeaMessage(port, "$PSRF103,03,00,01,01");
      SendNmeaMessage(port, "$PSRF103,01,00,00,01");
      SendNmeaMessage(port, "$PSRF103,02,00,00,01");
      SendNmeaMessage(port, "$PSRF103,05,00,00,01");
      SendNmeaMessage(port, "$PSRF103,06,00,00,01");
      SendNmeaMessage(port, "$PSRF103,08,00,00,01");
    }

    private void ConfigureSirfUsingSirfProtocol(SerialPort port)
    {
      SwitchSirfToNmeaProtocol(port);
    }

    /// <summary>
    /// Builds the binary switch payload and writes port.BaudRate into its last two bytes, high byte
    /// first. At 4800 baud (0x12C0) these are 0x12 then 0xC0. On the second attempt in
    /// ConfigureSirfReceiver the value is the 4800 that was just set.
    /// </summary>
    private void SwitchSirfToNmeaProtocol(SerialPort port)
    {
      byte[] messageSwitchToNema = new byte[]
        {
          0x81,0x02, //Message ID: go to NMEA protocol
          0x01,0x01,
          0x00,0x01,
          0x00,0x01,
          0x01,0x01,
          0x01,0x01,
          0x00,0x01,
          0x00,0x01,
          0x00,0x00,
          0x00,0x01,
          0x00,0x00,
          0x00,0x00 //Baud rate, set below
        };
      messageSwitchToNema[messageSwitchToNema.Length - 2] = (byte)((port.BaudRate & 0xFF00) >> 8); ;
      messageSwitchToNema[messageSwitchToNema.Length - 1] = (byte)(port.BaudRate & 0x00FF); ;

      SendSirfMessage(port, messageSwitchToNema);
    }

    private void DoSirfColdStart(SerialPort port)
    {
      SendNmeaMessage(port, "$PSRF101,0,0,0,0,0,0,12,04");
    }

    /// <summary>
    /// Appends "*" and the checksum of the message string as two upper-case hex digits, so a
    /// checksum of 10 becomes "*0A". WriteLine then adds the port's NewLine. A write failure
    /// becomes a ComPortException for this port.
    /// </summary>
    private static void SendNmeaMessage(SerialPort port, string message)
    {
      string fullMessage = message;
      fullMessage += "*" + NmeaMsgCrc.Calculate(fullMessage).ToString("X2");

      try
      {
        port.WriteLine(fullMessage);
      }
      catch (Exception ex)
      {
        throw ComPortException.CreateComPortWriteError(port.PortName, ex);
      }
    }

    /// <summary>
    /// Frames a binary payload as the start pair, the payload length in two big-endian bytes, the
    /// payload, the two-byte checksum and the end pair. For the 24-byte switch payload the frame is
    /// 2+2+24+2+2 = 32 bytes, and the length bytes are 0x00 0x18.
    /// </summary>
    private static void SendSirfMessage(SerialPort port, byte[] message)
    {
      byte[] beginSequence = new byte[] { 0xA0, 0xA2 };
      // UInt16ToBigEndian swaps the two bytes and BitConverter writes them in host order, so on a
      // little-endian machine the resulting array is big-endian.
      byte[] lengthBE = BitConverter.GetBytes(UInt16ToBigEndian((ushort)message.Length));
      byte[] checkSum = ComputeSirfMessageChecksum(message);
      byte[] endSequence = new byte[] { 0xB0, 0xB3 };

      var fullMessage = new byte[beginSequence.Length +
                                 lengthBE.Length +
                                 message.Length +
                                 checkSum.Length +
                                 endSequence.Length];

      Buffer.BlockCopy(beginSequence, 0, fullMessage, 0, beginSequence.Length);
      Buffer.BlockCopy(lengthBE, 0, fullMessage, beginSequence.Length, lengthBE.Length);
      Buffer.BlockCopy(message, 0, fullMessage, beginSequence.Length + lengthBE.Length, message.Length);
      Buffer.BlockCopy(checkSum, 0, fullMessage, beginSequence.Length + lengthBE.Length + message.Length, checkSum.Length);
      Buffer.BlockCopy(endSequence, 0, fullMessage, beginSequence.Length + lengthBE.Length + message.Length + checkSum.Length, endSequence.Length);

      try
      {
        port.Write(fullMessage, 0, fullMessage.Length);
      }
      catch (Exception ex)
      {
        throw ComPortException.CreateComPortWriteError(port.PortName, ex);
      }
    }

    /// <summary>
    /// Adds every byte into a 16-bit sum that wraps on overflow, keeps the low 15 bits, and returns
    /// the result in the same byte order as the length field. Bytes 0xFF and 0x01 sum to 0x0100,
    /// which gives 0x01 0x00.
    /// </summary>
    private static byte[] ComputeSirfMessageChecksum(byte[] message)
    {
      ushort sum = 0;
      for (int i = 0; i < message.Length; ++i)
      {
        sum = (ushort)(sum + message[i]);
      }
      sum = (ushort)((int)sum & 0x7fff);
      return BitConverter.GetBytes(UInt16ToBigEndian(sum));
    }

    private static ushort UInt16ToBigEndian(ushort value)
    {
      // Swaps the two bytes of the value, so 0x12C0 becomes 0xC012.
      return (ushort)(((value & 0xff) << 8) | ((value & 0xff00) >> 8));
    }


    #endregion

    /// <summary>
    /// Only SiRF triggers receiver configuration in Record; with Other, the port is recorded
    /// without sending any commands.
    /// </summary>
    public enum Chip
    {
      SiRF,
      Other,
    }
  }

  /// <summary>
  /// Base type for recorder errors. Its constructor is protected, so instances come only from
  /// subclasses.
  /// </summary>
  public class RecordException : Exceptions.BaseException
  {
    protected RecordException(string message, string details, Exception inner = null)
      : base(message, details, inner)
    {
    }
  }

  public class ComPortException : RecordException
  {
    /// <summary>
    /// Private, so the static Create methods are the only way to build an instance.
    /// </summary>
    private ComPortException(string message, string details, Exception inner = null)
      : base(message, details, inner)
    {

    }

    /// <summary>
    /// Joins the port and the error text, so "COM3" and "busy" give "COM3: busy".
    /// </summary>
    protected static string CombineComPortAndError(string port, string error)
    {
      return string.Format("{0}: {1}", port, error);
    }

    /// <summary>
    /// The read and write factories follow the same pattern: the message gets the port prefix, the
    /// details are built from the inner exception, and the inner exception is passed to the base
    /// constructor.
    /// </summary>
    public static ComPortException CreateComPortBusyException(string port, Exception inner = null)
    {
      return new ComPortException(CombineComPortAndError(port, WelleViaTranslation.ComPortErrBusy()),
                                  CreateDetailsString(CreateInnerExceptionInfo(inner)),
                                  inner);
    }

    public static ComPortException CreateComPortReadError(string port, Exception inner = null)
    {
      return new ComPortException(CombineComPortAndError(port, WelleViaTranslation.ComPortErrRead()),
                                  CreateDetailsString(CreateInnerExceptionInfo(inner)),
                                  inner);
    }
    public static ComPortException CreateComPortWriteError(string port, Exception inner = null)
    {
      return new ComPortException(CombineComPortAndError(port, WelleViaTranslation.ComPortErrRead()),
                                  CreateDetailsString(CreateInnerExceptionInfo(inner)),
                                  inner);
    }
    /// <summary>
    /// Unlike the other factories, this one takes a ready-made message and leaves the details
    /// empty.
    /// </summary>
    public static ComPortException CreateComPortCustomError(string port, string message, Exception inner = null)
    {
      return new ComPortException(CombineComPortAndError(port, message), string.Empty, inner);
    }
  }
  public class OutputFileWriteErrorRecordException : RecordException
  {
    protected OutputFileWriteErrorRecordException(string message, string details, Exception inner = null)
      : base(WelleViaTranslation.RecorderErrOutputFileWriteError(),
             details,
             inner)
    {

    }

    /// <summary>
    /// Passes the file path as the details of the error.
    /// </summary>
    public static OutputFileWriteErrorRecordException CreateOutputFileWriteError(string path, Exception inner = null)
    {
      return new OutputFileWriteErrorRecordException(WelleViaTranslation.RecorderErrOutputFileWriteError(),
                                                     path,
                                                     inner);
    }

    public static OutputFileWriteErrorRecordException CreateOutputStreamWriteError(Exception inner = null)
    {
      return new OutputFileWriteErrorRecordException("Output stream write error", string.Empty, inner);
    }

  }
}
