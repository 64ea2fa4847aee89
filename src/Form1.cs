using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Threading;
using System.IO;
using System.Text;
using SpeechLib;

namespace EasyVoiceTTS
{
	public class EasyVoiceTTS : System.Windows.Forms.Form
	{
		string textstring;
		string filename;
		private System.Windows.Forms.Label label_EasyVoiceTTS;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;


		public EasyVoiceTTS()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

		}

		private void EasyVoiceTTS_Load(object sender, System.EventArgs e)
		{
			// Start to create audio file

			try
			{
				// open file "temp.txt" with Speek string
				if (File.Exists("temp.txt"))
				{
					using (StreamReader sr = new StreamReader("temp.txt", Encoding.Default))
					{

						string line;
						// Read lines from the file until the end of 
						// the file is reached.
						while ((line = sr.ReadLine()) != null)
						{
							// textstring starts null, which concatenation treats as empty; each
							// line break becomes a space, leaving one trailing space.
							textstring = textstring + line + " ";
						}
					} 
					//save audio data to output.wav
					filename = Path.GetTempPath() + "output.wav";

					// Create a SAPI voice
					SpVoice voice = new SpVoiceClass();
					SpFileStream fileStream = new SpFileStreamClass();

					// Set the file output format
					fileStream.Format.Type = SpeechAudioFormatType.SAFT16kHz16BitMono;

					// SSFMCreateForWrite replaces any output.wav left by an earlier run.
					fileStream.Open(filename, SpeechStreamFileMode.SSFMCreateForWrite, false);
					// Set the output to the wave file
					voice.AudioOutputStream = fileStream;
					voice.Rate = -1;

					// Speak the specified text
					voice.Speak(textstring, SpeechVoiceSpeakFlags.SVSFlagsAsync);

					// Speak was started asynchronously, so block until it finishes; closing the
					// stream earlier would cut the wave file short.
					voice.WaitUntilDone(Timeout.Infinite); 
					// Close the output file
					fileStream.Close();
				}
			}
			catch (Exception ex) 
			{
				System.Windows.Forms.MessageBox.Show("Exception caught when initializing SAPI. This application may not run correctly.\r\n\r\n *Please make sure your system has SAPI 5.1 installed (SAPI5.1 is required).\r\n\r\n" + ex.Message, "Error");
			}
			// Runs whether or not temp.txt existed or an error occurred, so the form closes as
			// soon as it loads.
			Close();
		}
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		private void InitializeComponent()
		{
			this.label_EasyVoiceTTS = new System.Windows.Forms.Label();
			this.SuspendLayout();
			// 
			// label_EasyVoiceTTS
			// 
			this.label_EasyVoiceTTS.AutoSize = true;
			this.label_EasyVoiceTTS.Location = new System.Drawing.Point(80, 25);
			this.label_EasyVoiceTTS.Name = "label_EasyVoiceTTS";
			this.label_EasyVoiceTTS.Size = new System.Drawing.Size(81, 13);
			this.label_EasyVoiceTTS.TabIndex = 0;
			this.label_EasyVoiceTTS.Text = "EasyVoice TTS";
			// 
			// EasyVoiceTTS
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(240, 68);
			this.Controls.Add(this.label_EasyVoiceTTS);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "EasyVoiceTTS";
			this.ShowIcon = false;
			this.ShowInTaskbar = false;
			this.Text = "EasyVoiceTTS";
			this.Load += new System.EventHandler(this.EasyVoiceTTS_Load);
			this.ResumeLayout(false);
			this.PerformLayout();

		}
	
	
	}
}
