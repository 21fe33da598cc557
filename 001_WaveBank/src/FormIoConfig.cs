/*
 * Connects to a measuring instrument through the VISA COM library and moves 1024-value waveform
 * banks between it and the main form. The main form object passed to the constructor holds the
 * shared state: resource address, connect, simulation and cancel flags, wiring method, last
 * command, error record and the bankData array. The dialog lists found VISA resources and saves
 * the chosen address under the current user's registry. connectPcr reads that address back, opens
 * the session, checks the identity reply and version, and sets the wiring method. The wtPcr,
 * iWrPcr, dWrPcr, bWrPcr and sWrPcr helpers each connect first when not connected, then send one
 * command and parse its reply, giving a default value when simulating.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Data;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using System.Globalization;

using Ivi.Visa.Interop;
using Microsoft.Win32;

namespace WaveBank
{
	public partial class FormIoConfig : Form
	{
		/// <summary>
		/// Main form whose fields hold all connection and data state read and written here.
		/// </summary>
		private FormMain mm;
		/// <summary>
		/// Session this form talks through; connectPcr copies it from the session the main form
		/// opens, so it is null until then.
		/// </summary>
		private IMessage pcr;
		/// <summary>
		/// Serial view of the same session, set only when the address contains ASRL and null
		/// otherwise; getBankData uses it to switch read termination.
		/// </summary>
		public ISerial rs232c;

		public string sImage = "";
		public string sMsg = "";
		public int nButton = (int)dlgBtn.OKCancel;
		public bool bIoConfShow = false;
		public enum dlgBtn
		{
			OK,
			OKCancel,
			YesNo,
			none
		}

		CultureInfo invCulture = CultureInfo.InvariantCulture;

		public FormIoConfig(FormMain fmMain)
		{
			mm = fmMain;
			InitializeComponent();
			
		}

		private void FormIoConfig_Load(object sender, EventArgs e)
		{
			// Fills the resource list, then locks the address group and OK while connected so the
			// address cannot change under an open session.
			this.AcceptButton = buttonOK;
			this.CancelButton = buttonCancel;

			IoFound();

			groupVisaResource.Enabled = !mm.bConnect;
			buttonOK.Enabled = !mm.bConnect;
		}

		private void buttonOK_Click(object sender, EventArgs e)
		{
			// In simulation an open session is closed and the address is not saved; otherwise the
			// box text is saved to the registry only while not connected.
			mm.bSimulation = checkSimulation.Checked;
			if (mm.bSimulation)
			{
				if (mm.bConnect)
				{
					pcr.Close();
					pcr = null;
				}
				return;
			}

			// no connect -> yet check
			if (!mm.bConnect)
			{
				setRegistryVisaAdrs();
			}
		}


		private void comboResourcePCR_TextChanged(object sender, EventArgs e)
		{
			// Each edit of the box goes straight into the main form's address, even before OK.
			mm.pcrVisaAdrs = comboResourcePCR.Text;
		}

		private void IoFound()
		{
			// GetRegistry
			// --------------------------------------------------------
			IResourceManager3 rm = new ResourceManagerClass();
			string[] visa = new string[10];
			bool bFound = true;

			// Loads the saved address so it can be put back in the box after the list is filled.
			getRegistryVisaAdrs();

			try
			{
				// Asks VISA for instrument resources on TCPIP, GPIB, USB or serial ports; a name
				// is added only when no entry with the same text is already listed, so reopening
				// the dialog does not duplicate entries.
				visa = rm.FindRsrc(@"(TCPIP|GPIB|USB|ASRL)?*::INSTR");
				for (int i = 0, n = visa.Length; i < n; ++i)
				{
					// check duplication
					bFound = true;
					for (int j = 0; j < comboResourcePCR.Items.Count; j++)
					{
						if (String.CompareOrdinal(visa[i],comboResourcePCR.Items[j].ToString())==0)
						{
							bFound = false;
						}
						if (String.IsNullOrEmpty(visa[i]))
						{
							bFound = false;
						}
					}
					if (bFound)
					{
						comboResourcePCR.Items.Add(visa[i]);
					}
				}

				comboResourcePCR.Text = mm.pcrVisaAdrs;
				// The saved address wins; the first list entry is chosen only when no address was
				// saved.
				if ((String.IsNullOrEmpty(comboResourcePCR.Text)) && (comboResourcePCR.Items.Count > 0))
				{
					comboResourcePCR.SelectedIndex = 0;
				}
			}
			catch
			{
				// If the search throws, the list stays as it is and only the saved address is
				// shown.
				comboResourcePCR.Text = mm.pcrVisaAdrs;
			}
		}
		/// <summary>
		/// Returns at once in simulation or after the user cancelled a connect. On success sets
		/// mm.bConnect, model name, version and wiring method; a version below 1.2 warns, sets
		/// mm.bOldVer and returns unconnected; a wrong model or a COM error goes through
		/// errConnect.
		/// </summary>
		public void connectPcr()
		{
			string rBuf = "";
			string[] word;
			double verVal;
			const double limVal = 1.2;
			string msg;
			CultureInfo invCulture = CultureInfo.InvariantCulture;

			if (mm.bSimulation)
			{
				return;
			}
			if (mm.bConnectCancel)
			{
				return;
			}
			mm.bOldVer = false;
			
			// Reloads the address from the registry, so text typed but not confirmed with OK is
			// not used.
			getRegistryVisaAdrs();

			try
			{
				// connect PCR-LE
				mm.pcr = (IMessage)mm.rm.Open(mm.pcrVisaAdrs,AccessMode.NO_LOCK, 0, "");
				pcr = mm.pcr;
				
				// set comm port data field
				if (mm.pcrVisaAdrs.IndexOf("ASRL") >= 0)
				{
					rs232c = (ISerial)pcr;
					// Serial settings: 19200 baud, 8 data bits, one stop bit, no parity, 10000 ms
					// timeout and a 102400-byte input buffer.
					rs232c.BaudRate = 19200;
					rs232c.DataBits = 8;
					rs232c.StopBits = SerialStopBits.ASRL_STOP_ONE;
					rs232c.Parity = SerialParity.ASRL_PAR_NONE;
					rs232c.Timeout = 10000;
					rs232c.SetBufferSize(BufferMask.IO_IN_BUF, 102400);
				}
				else
				{
					rs232c = null;
				}


				// initial
				pcr.WriteString("*IDN?\n");
				rBuf = pcr.ReadString(48);
				// The identity reply is split on commas; field 1 is the model, checked for two
				// substrings, and field 3 is the version with its newline removed.
				word = rBuf.Split(',');
				if ((word[1].IndexOf("PCR") >= 0) && (word[1].IndexOf("LE") >= 0))
				{
					mm.modelName = word[1];
					mm.modelVer = word[3].Replace("\n","");

					// Only the first four characters are parsed, e.g. "1.25a" gives 1.25; a value
					// below 1.0 becomes 99.99 so it passes the 1.2 limit and the 1.3 check below.
					verVal = double.Parse(mm.modelVer.Substring(0,4),invCulture);
					if (verVal < 1.0)
					{
						verVal = 99.99;
					}
					if (verVal < limVal)
					{
						msg = string.Format(uni.WarnPcrLeVersion, mm.modelName, mm.modelVer, "2.00", "\r\n");
						FormDialog sform = new FormDialog("Warning",msg,(int)dlgBtn.OK);
						try
						{
							sform.ShowDialog();
							this.Refresh();
							System.Windows.Forms.Application.DoEvents();
						}
						finally
						{
							if (sform != null)
							{
								sform.Dispose();
							}
						}
						mm.bOldVer = true;
						return;
					}
					
					
					// set remote
					mm.bConnect = true;
					// bConnect is set before further writes so helper calls do not reconnect; the
					// remote command is skipped for GPIB addresses.
					if (mm.pcrVisaAdrs.IndexOf("GPIB") < 0)
					{
						pcr.WriteString("SYST:REM\n");
					}
					// clear error
					pcr.WriteString("*CLS\n");

					// get wiring method
					string schWm;
					schWm = "1P2W";
					
					// Only versions above 1.3 are asked for the wiring method, so other versions
					// keep the 1P2W default.
					if (verVal > 1.3)
					{
						pcr.WriteString("SYST:CONF:WIR:METH?\n");
						schWm = pcr.ReadString(48);
					}


					// Matched by substring: any "3P" gives meth_3P, else "3W" gives meth_1P3W,
					// else meth_1P2W; e.g. "1P3W" has no "3P" and gives meth_1P3W.
					if (schWm.IndexOf("3P") >= 0)
					{
						mm.wiringMethod = FormMain.meth_3P;
					}
					else if (schWm.IndexOf("3W") >= 0)
					{
						mm.wiringMethod = FormMain.meth_1P3W;
					}
					else
					{
						mm.wiringMethod = FormMain.meth_1P2W;
					}
				}
				else
				{
					// Wrong model: clears the name, warns, then errConnect closes the session and
					// asks whether to retry.
					mm.modelName = "";
					mm.bConnect = false;
					sMsg = (string)(uni.WarnCannotFound + "     ");
					FormDialog sform = new FormDialog("Warning", sMsg, (int)dlgBtn.OK);
					try
					{
						sform.ShowDialog();
					}
					finally
					{
						if (sform != null)
						{
							sform.Dispose();
						}
					}
					errConnect();
				}
			}
			catch (COMException e)
			{
				// Other exceptions, such as a reply with fewer than four fields, leave the method
				// without a message.
				errConnect(e);
			}
			catch
			{
			}
		}

		public void errConnect()
		{
			errConnect(null);
		}

		/// <summary>
		/// Marks the connection down, closes the session and asks the user; OK sets bIoConfShow and
		/// clears mm.bConnectCancel, Cancel sets mm.bConnectCancel so later connectPcr calls return
		/// at once.
		/// </summary>
		public void errConnect(COMException ex)
		{
			bool errFlag;
			string sConnect = "";
			DialogResult diresult = DialogResult.Cancel;

			errFlag = false;
			mm.bConnect = false;
			if (pcr != null)
			{
				pcr.Close();
			}
			sConnect = string.Format(uni.WarnConnect, "PCR-LE") + "     ";
			using (FormDialog sform = new FormDialog("Warning", sConnect, (int)dlgBtn.OKCancel))
			{
				diresult = sform.ShowDialog();
			}

			try
			{
				if (diresult == DialogResult.OK)
				{
					bIoConfShow = true;
					mm.bConnectCancel = false;
				}
				else
				{
					bIoConfShow = false;
					mm.bConnectCancel = true;
				}
			}
			catch
			{
				errFlag = true;
			}
			if (errFlag)
			{
				mm.err.code = ex.ErrorCode;
				mm.err.info = ex.Message;
			}
		}

		/// <summary>
		/// Shows a modal dialog with a text for the code and the detail message; four codes map to
		/// fixed texts, any other code is formatted into a generic text.
		/// </summary>
		public void errMessageAppClose(int errcode, string errmsg)
		{
			string msg = "";
			string sub = "";

			// error type
			if (errcode == -2147221487)
			{
				sub = uni.DevNotFound;
			}
			else if (errcode == -2147221338)
			{
				sub = uni.DevLost;
			}
			else if (errcode == -2147221483)
			{
				sub = uni.TimeOut;
			}
			else if (errcode == -2147221442)
			{
				sub = uni.IoError;
			}
			else
			{
				sub = string.Format(uni.ErrCode, errcode);
			}

			msg = string.Format(uni.ErrOccur, sub) + "     \n\n"
					+ uni.ErrDetail + "\n" + errmsg + "     ";
			using (FormDialog sform = new FormDialog("Warning", msg, (int)dlgBtn.OK))
			{
				sform.ShowDialog();
			}
		}

		//Write to registry
		public void setRegistryVisaAdrs()
		{
			// CreateSubKey opens or creates the main form's key under HKEY_CURRENT_USER; the box
			// text is copied into mm.pcrVisaAdrs and stored as PcrVisaAdrs.
			RegistryKey regkey = Registry.CurrentUser.CreateSubKey(mm.sRegKey);

			try
			{
				mm.pcrVisaAdrs = comboResourcePCR.Text;
				regkey.SetValue("PcrVisaAdrs", string.Format("{0}", mm.pcrVisaAdrs));
			}
			catch
			{
			}
			finally
			{
				regkey.Close();
			}
		}

		//Read from registry
		public void getRegistryVisaAdrs()
		{
			// A missing key is created; a missing value loads an empty string into mm.pcrVisaAdrs.
			RegistryKey regkey = Registry.CurrentUser.OpenSubKey(mm.sRegKey);
			if (regkey == null)
			{
				regkey = Registry.CurrentUser.CreateSubKey(mm.sRegKey);
			}

			try
			{
				string sResource = (string)regkey.GetValue("PcrVisaAdrs", "");
				mm.pcrVisaAdrs = sResource;
			}
			catch
			{
			}
			finally
			{
				regkey.Close();
			}
	
		}

		private void checkSimulation_Click(object sender, EventArgs e)
		{
			// Takes effect on click, before OK; Cancel does not undo it.
			mm.bSimulation = checkSimulation.Checked;
		}

			/// <summary>
			/// Reads the given bank for each of wire channels into mm.bankData rows 0 to wire-1,
			/// 1024 values per row.
			/// </summary>
			public void getBankData(int bank, int wire)
			{
				const int TEMPCOUNT = 2101;
				string cmd;

				byte[] btWaveform = new byte[TEMPCOUNT];

				if (rs232c != null)
				{
					// No end-of-read detection on serial, so data bytes equal to the termination
					// character do not cut the binary read short; restored at the end.
					rs232c.EndIn = SerialEndConst.ASRL_END_NONE;
				}

				cmd="";
				for (int j = 0; j < wire; j++)
				{
					// send  "WAVE:GEN:USER:DATA? 1\n" and get data
					if (wire > 1)
					{
						// With more than one wire the channel j+1 is put in the command, e.g. bank
						// 3 and j 1 give "WAVE2:GEN:USER:DATA? 3"; one wire always uses channel 1.
						cmd = string.Format("WAVE{2}:GEN:USER:DATA? {0}{1}", bank, "\n", j+1);
					}
					else
					{ 
						cmd = string.Format("WAVE1:GEN:USER:DATA? {0}{1}", bank, "\n");
					}
					mm.lastCmd = cmd;
					wtPcr(cmd);
					// Reads TEMPCOUNT minus 42, that is 2059 bytes.
					btWaveform = pcr.Read(TEMPCOUNT - 42);

					System.Windows.Forms.Application.DoEvents();

					// replace 2048 buffer from waveBuf buffer
					int k = 0;

					int i,j1;
					// Skips the first 10 bytes, the length of a header such as #800002048; each
					// pair is high byte first, e.g. 0x01,0x2C gives 300, and 1024 values fill one
					// row.
					for (i = 10; i < 2058; i++)
					{
						// high order data
						j1 = btWaveform[i];
						// low order data
						i++;
						j1 *= 256;
						j1 += btWaveform[i];
						mm.bankData[j,k++] = (short)j1;
						if (k >= 1024)
						{
							break;
						}
					}
				}
				if (rs232c != null)
				{
					rs232c.EndIn = SerialEndConst.ASRL_END_TERMCHAR;
				}

				System.Windows.Forms.Application.DoEvents();
				return;
			}

			/// <summary>
			/// Sends row phase of mm.bankData to the bank as one binary message: command text, a
			/// header announcing 2048 bytes, two bytes per value, then a line feed.
			/// </summary>
			public void setBankData(int bank,int phase)
		{
			int i, j;
			byte[] btSend = new byte[2101];
			string cmd = "";

			// 1P2W uses the command without a channel; other methods put phase+1 in it.
			if (mm.wiringMethod == FormMain.meth_1P2W)
			{
				cmd = string.Format("WAVE:GEN:USER:DATA {0},#800002048", bank);
			}
			else
			{ 
				cmd = string.Format("WAVE{1}:GEN:USER:DATA {0},#800002048", bank, phase+1);
			}

			mm.lastCmd = cmd;

			i = 0;
			// After this loop and the increment, i equals the command length and is the first data
			// byte index.
			for (int k = 0; k < cmd.Length; k++)
			{
				btSend[k] = (byte)cmd[k];
				i = k;
			}
			i++;

			for (j = 0; j < 1024; j++)
			{
				// Builds a 14-bit two's complement value: bits 0 to 12, with 0x20 in the high byte
				// as sign; e.g. -1 gives 0x1F|0x20 = 0x3F and 0xFF, 300 gives 0x01,0x2C. Values
				// outside -8192..8191 lose their upper bits.
				short highByte = (short)(mm.bankData[phase,j] & 0x1fff);
				highByte = (short)(highByte >> 8);
				short lowByte = (short)(mm.bankData[phase,j] & 0xff);
				if (mm.bankData[phase,j] < 0)
				{
					highByte |= 0x20;
				}
				btSend[i++] = (byte)highByte;
				btSend[i++] = (byte)lowByte;
			}
			// i is now command length + 2049; the 2101-byte buffer holds a command of up to 52
			// characters.
			btSend[i++] = 0x0a;
			pcr.Write(ref btSend, i);
			System.Windows.Forms.Application.DoEvents();
			return;
		}



		#region "Windows Form Designer generated code"
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.GroupBox groupVisaResource;
		private System.Windows.Forms.ComboBox comboResourcePCR;
		private System.Windows.Forms.Label labelPcrLe;
		private System.Windows.Forms.Button buttonOK;
		private System.Windows.Forms.Button buttonCancel;
		public System.Windows.Forms.CheckBox checkSimulation;

		//The Component Designer requires the following procedure
		//You can modify it using the Component Designer
		//Do not modify it using the code editor.
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormIoConfig));
			this.groupVisaResource = new System.Windows.Forms.GroupBox();
			this.comboResourcePCR = new System.Windows.Forms.ComboBox();
			this.labelPcrLe = new System.Windows.Forms.Label();
			this.buttonOK = new System.Windows.Forms.Button();
			this.buttonCancel = new System.Windows.Forms.Button();
			this.checkSimulation = new System.Windows.Forms.CheckBox();
			this.groupVisaResource.SuspendLayout();
			this.SuspendLayout();
			////
			//'groupVisaResource
			////
			this.groupVisaResource.AccessibleDescription = null;
			this.groupVisaResource.AccessibleName = null;
			resources.ApplyResources(this.groupVisaResource, "groupVisaResource");
			this.groupVisaResource.BackgroundImage = null;
			this.groupVisaResource.Controls.Add(this.comboResourcePCR);
			this.groupVisaResource.Controls.Add(this.labelPcrLe);
			this.groupVisaResource.Font = null;
			this.groupVisaResource.Name = "groupVisaResource";
			this.groupVisaResource.TabStop = false;
			////
			//'comboResourcePCR
			////
			this.comboResourcePCR.AccessibleDescription = null;
			this.comboResourcePCR.AccessibleName = null;
			resources.ApplyResources(this.comboResourcePCR, "comboResourcePCR");
			this.comboResourcePCR.BackgroundImage = null;
			this.comboResourcePCR.Font = null;
			this.comboResourcePCR.FormattingEnabled = true;
			this.comboResourcePCR.Name = "comboResourcePCR";
			this.comboResourcePCR.TextChanged += new System.EventHandler(this.comboResourcePCR_TextChanged);
			////
			//'labelPcrLe
			////
			this.labelPcrLe.AccessibleDescription = null;
			this.labelPcrLe.AccessibleName = null;
			resources.ApplyResources(this.labelPcrLe, "labelPcrLe");
			this.labelPcrLe.Font = null;
			this.labelPcrLe.Name = "labelPcrLe";
			////
			//'buttonOK
			////
			this.buttonOK.AccessibleDescription = null;
			this.buttonOK.AccessibleName = null;
			resources.ApplyResources(this.buttonOK, "buttonOK");
			this.buttonOK.BackgroundImage = null;
			this.buttonOK.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.buttonOK.Font = null;
			this.buttonOK.Name = "buttonOK";
			this.buttonOK.UseVisualStyleBackColor = true;
			this.buttonOK.Click += new System.EventHandler(this.buttonOK_Click);
			////
			//'buttonCancel
			////
			this.buttonCancel.AccessibleDescription = null;
			this.buttonCancel.AccessibleName = null;
			resources.ApplyResources(this.buttonCancel, "buttonCancel");
			this.buttonCancel.BackgroundImage = null;
			this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.buttonCancel.Font = null;
			this.buttonCancel.Name = "buttonCancel";
			this.buttonCancel.UseVisualStyleBackColor = true;
			////
			//'checkSimulation
			////
			this.checkSimulation.AccessibleDescription = null;
			this.checkSimulation.AccessibleName = null;
			resources.ApplyResources(this.checkSimulation, "checkSimulation");
			this.checkSimulation.BackgroundImage = null;
			this.checkSimulation.Font = null;
			this.checkSimulation.Name = "checkSimulation";
			this.checkSimulation.UseVisualStyleBackColor = true;
			this.checkSimulation.Click += new System.EventHandler(this.checkSimulation_Click);
			////
			//'FormIoConfig
			////
			this.AccessibleDescription = null;
			this.AccessibleName = null;
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.BackgroundImage = null;
			this.Controls.Add(this.checkSimulation);
			this.Controls.Add(this.buttonCancel);
			this.Controls.Add(this.buttonOK);
			this.Controls.Add(this.groupVisaResource);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.Icon = null;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "FormIoConfig";
			this.Load += new System.EventHandler(this.FormIoConfig_Load);
			this.groupVisaResource.ResumeLayout(false);
			this.groupVisaResource.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();


		}
		#endregion

		#region "PCR-LE control cmd"
		// ---------------------------------------------------------------------------
		//		Write command for PCR-LE
		// ---------------------------------------------------------------------------
		public void wtPcr(string cmd)
		{
			// Connects on first use; in simulation nothing is sent. A line feed is appended and
			// write errors are ignored.
			if (!mm.bConnect)
			{
				connectPcr();
			}
			if (!mm.bSimulation)
			{
				try
				{
					mm.lastCmd = cmd;
					pcr.WriteString(cmd + "\n");
				}
				catch
				{
				}
			}
		}

		// ---------------------------------------------------------------------------
		//		Write command return int from PCR-LE
		// ---------------------------------------------------------------------------
		public int iWrPcr(string cmd, out bool bErr)
		{
			// Write and read are outside the try, so their exceptions reach the caller; an
			// unparsable reply returns 0.
			if (!mm.bConnect)
			{
				connectPcr();
			}
			if (mm.bSimulation)
			{
				bErr = false;
				return 0;
			}

			// bErr stays true unless the reply parses. It then takes the result of the error
			// query, which is true when that query returns a nonzero code.
			bErr = true;

			string sBuf = "";
			mm.lastCmd = cmd;
			pcr.WriteString(cmd + "\n");
			sBuf = pcr.ReadString(32);
			try
			{
				int iVal = int.Parse(sBuf);
				bErr = this.err() != 0;
				return iVal;
			}
			catch
			{
			}
			return 0;
		}
		/// <summary>
		/// Same as the overload above without the error query.
		/// </summary>
		public int iWrPcr(string cmd)
		{
			if (!mm.bConnect)
			{
				connectPcr();
			}
			if (mm.bSimulation)
			{
				return 0;
			}

			string sBuf = "";
			mm.lastCmd = cmd;
			pcr.WriteString(cmd + "\n");
			sBuf = pcr.ReadString(32);
			try
			{
				int iVal = int.Parse(sBuf);
				return iVal;
			}
			catch
			{
			}
			return 0;
		}
		// ---------------------------------------------------------------------------
		//		Write command for PCR-LE
		// ---------------------------------------------------------------------------
		public double dWrPcr(string cmd)
		{
			// Invariant culture makes a decimal point parse the same on every locale; simulation
			// and any failure return 0.0.
			CultureInfo invCulture = CultureInfo.InvariantCulture;
			if (!mm.bConnect)
			{
				connectPcr();
			}
			if (mm.bSimulation)
			{
				errClear();
				return 0.0;
			}

			string sBuf = "";

			try
			{
				mm.lastCmd = cmd;
				pcr.WriteString(cmd + "\n");
				sBuf = pcr.ReadString(32);
				sBuf = sBuf.Replace("\n", "");

				double dVal = double.Parse(sBuf, invCulture);
				return dVal;
			}
			catch
			{
			}
			return 0.0;
		}


		// Write command return bool
		public bool bWrPcr(string cmd)
		{
			// True only when the reply parses to an integer above 0; e.g. "1" gives true, "0" or
			// text gives false.
			if (!mm.bConnect)
			{
				connectPcr();
			}
			if (mm.bSimulation)
			{
				errClear();
				return false;
			}

			string sBuf = "";
			try
			{
				mm.lastCmd = cmd;
				pcr.WriteString(cmd + "\n");
				sBuf = pcr.ReadString(32);
				int iVal = int.Parse(sBuf);
				return iVal > 0 ? true : false;
			}
			catch
			{
			}
			return false;
		}

		// Get error code
		public int err()
		{
			// Queries the error queue once; after trimming line breaks and quotes the number
			// before the first comma is returned, and a nonzero one increments mm.err.cnt and
			// stores code and text.
			string[] words = new string[3];
			string val1;
			int ival1;

			pcr.WriteString("SYST:ERR?\n");
			val1 = pcr.ReadString(128);

			val1 = val1.Trim(new Char[] { '\n', '\r', '\"' });
			if (string.IsNullOrEmpty(val1))
			{
				return 0;
			}

			words = val1.Split(',');
			ival1 = int.Parse(words[0]);
			if (ival1 != 0)
			{
				mm.err.cnt++;
				mm.err.code = ival1;
				mm.err.info = words[1].Trim(new Char[] { '\"' });
			}

			return ival1;
		}

		// Error code clear
		public void errClear()
		{
			// The simulation paths call this so they report no error.
			mm.err.cnt = 0;
			mm.err.code = 0;
			mm.err.info = "";
		}

		// Write command "?"
		// --------------------------------------------------------------------------
		public string sWrPcr(string cmd)
		{
			// Reads up to 64 characters and trims line breaks and quotes from both ends;
			// simulation or failure gives an empty string.
			if (!mm.bConnect)
			{
				connectPcr();
			}
			if (mm.bSimulation)
			{
				errClear();
				return "";
			}
			string rBuf = "";

			string sBuf = "";
			try
			{
				mm.lastCmd = cmd;
				pcr.WriteString(cmd + "\n");
				rBuf = pcr.ReadString(64);
				sBuf = rBuf.Trim(new Char[] { '\n', '\r', '\"' });
			}
			catch
			{
			}
			return sBuf;
		}

		// bool -> int
		public int btoi(bool bVal)
		{
			int iVal = 0;
			if (bVal)
			{
				iVal = 1;
			}
			else
			{
				iVal = 0;
			}
			return iVal;
		}
		#endregion
	}
}
