// Stand-in for SAPI 5.1's COM interop (SpeechLib), which Linux does not have:
// it speaks through espeak-ng and converts the wave to the set format with sox.
using System;
using System.Diagnostics;
using System.IO;
using System.Text;

namespace SpeechLib
{
	/// <summary>
	/// Speak ignores its flags and never blocks, and the audio reaches the output stream only once
	/// WaitUntilDone sees espeak-ng exit, unlike SAPI, which writes while speaking.
	/// </summary>
	public enum SpeechVoiceSpeakFlags
	{
		SVSFlagsAsync
	}

	public enum SpeechAudioFormatType
	{
		SAFT16kHz16BitMono
	}

	public enum SpeechStreamFileMode
	{
		SSFMCreateForWrite
	}

	public class SpAudioFormat
	{
		public SpeechAudioFormatType Type;
	}

	public class SpFileStream
	{
		public SpAudioFormat Format = new SpAudioFormat();
		internal FileStream stream;

		/// <summary>
		/// Both mode and DoEvents are ignored; the file is always created or truncated.
		/// </summary>
		public void Open(string FileName, SpeechStreamFileMode FileMode, bool DoEvents)
		{
			this.stream = new FileStream(FileName, System.IO.FileMode.Create, FileAccess.Write);
		}

		public void Close()
		{
			this.stream.Close();
		}
	}

	public class SpFileStreamClass : SpFileStream
	{
	}

	public class SpVoice
	{
		public SpFileStream AudioOutputStream;
		public int Rate;
		private Process speech;
		private string wave;

		public void Speak(string Text, SpeechVoiceSpeakFlags Flags)
		{
			// SAPI's rate 0 is espeak-ng's 175 words a minute; each step of 10 is three times faster or slower
			this.wave = Path.GetTempFileName();
			this.speech = Start("espeak-ng", "-b 1 -s " + Math.Round(175 * Math.Pow(3, this.Rate / 10.0)) + " -w \"" + this.wave + "\"");
			byte[] text = Encoding.UTF8.GetBytes(Text);
			this.speech.StandardInput.BaseStream.Write(text, 0, text.Length);
			this.speech.StandardInput.Close();
		}

		public bool WaitUntilDone(int msTimeout)
		{
			if (!this.speech.WaitForExit(msTimeout))
			{
				return false;
			}
			string format = null;
			switch (this.AudioOutputStream.Format.Type)
			{
				case SpeechAudioFormatType.SAFT16kHz16BitMono:
					format = "-r 16000 -b 16 -c 1";
					break;
			}
			Process convert = Start("sox", "-t wav \"" + this.wave + "\" " + format + " -t wav -");
			convert.StandardOutput.BaseStream.CopyTo(this.AudioOutputStream.stream);
			convert.WaitForExit();
			File.Delete(this.wave);
			if (convert.ExitCode != 0)
			{
				throw new IOException("sox could not convert the speech to the set format");
			}
			return true;
		}

		private static Process Start(string program, string arguments)
		{
			ProcessStartInfo info = new ProcessStartInfo(program, arguments);
			info.UseShellExecute = false;
			info.RedirectStandardInput = true;
			info.RedirectStandardOutput = true;
			return Process.Start(info);
		}
	}

	public class SpVoiceClass : SpVoice
	{
	}
}
