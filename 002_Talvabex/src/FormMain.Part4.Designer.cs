using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Talvabex
{
    public partial class FormMain : Form
    {

        #region WindowControl


        /// <summary>
        /// Layout and text come from FormMain resources, looked up by each control's name string.
        /// </summary>
        private void InitializeComponentPart4()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormMain));
            // 
            // Picture411Short1
            // 
            this.picture411Short1.Name = "picture411Short1";
            this.picture411Short1.TabStop = false;
            this.picture411Short1.Paint += new System.Windows.Forms.PaintEventHandler(this.picture411_Short1_Paint);
            // 
            // Panel411SeqLeft
            // 
            this.panel411SeqLeft.Controls.Add(this.group411PhaseSelect);
            this.panel411SeqLeft.Controls.Add(this.radioShort1);
            this.panel411SeqLeft.Controls.Add(this.radioDips1);
            this.panel411SeqLeft.Controls.Add(this.radioVariation1);
            this.panel411SeqLeft.Controls.Add(this.combo411Repeat);
            this.panel411SeqLeft.Controls.Add(this.label411Repeat);
            this.panel411SeqLeft.Controls.Add(this.group411Trigger);
            resources.ApplyResources(this.panel411SeqLeft, "panel411SeqLeft");
            this.panel411SeqLeft.Name = "panel411SeqLeft";
            // 
            // group411PhaseSelect
            // 
            
            this.group411PhaseSelect.Controls.Add(this.button411PheseSelectCopy);
            this.group411PhaseSelect.Controls.Add(this.panel411LineVoltSelect);
            this.group411PhaseSelect.Controls.Add(this.check411PhaseSelectUc);
            this.group411PhaseSelect.Controls.Add(this.check411PhaseSelectUb);
            this.group411PhaseSelect.Controls.Add(this.check411PhaseSelectUa);
            this.group411PhaseSelect.Controls.Add(this.radio411LineVolt);
            this.group411PhaseSelect.Controls.Add(this.radio411PhaseVolt);
            resources.ApplyResources(this.group411PhaseSelect, "group411PhaseSelect");
            this.group411PhaseSelect.Name = "group411PhaseSelect";
            this.group411PhaseSelect.TabStop = false;
            
            // 
            // button411PheseSelectCopy
            // 
            resources.ApplyResources(this.button411PheseSelectCopy, "button411PheseSelectCopy");
            this.button411PheseSelectCopy.Name = "button411PheseSelectCopy";
            this.button411PheseSelectCopy.UseVisualStyleBackColor = true;
            this.button411PheseSelectCopy.Click += new System.EventHandler(this.button411PheseSelectCopy_Click);
            // 
            // Panel411LineVoltSelect
            // 
            this.panel411LineVoltSelect.BackColor = System.Drawing.Color.Transparent;
            this.panel411LineVoltSelect.Controls.Add(this.radio411PhaseSelectUca);
            this.panel411LineVoltSelect.Controls.Add(this.radio411PhaseSelectUbc);
            this.panel411LineVoltSelect.Controls.Add(this.radio411PhaseSelectUab);
            resources.ApplyResources(this.panel411LineVoltSelect, "panel411LineVoltSelect");
            this.panel411LineVoltSelect.Name = "panel411LineVoltSelect";
            // 
            // radio411PhaseSelectUca
            // 
            resources.ApplyResources(this.radio411PhaseSelectUca, "radio411PhaseSelectUca");
            this.radio411PhaseSelectUca.Name = "radio411PhaseSelectUca";
            this.radio411PhaseSelectUca.TabStop = true;
            this.radio411PhaseSelectUca.UseVisualStyleBackColor = true;
            this.radio411PhaseSelectUca.Click += new System.EventHandler(this.radio411LineSelect_Click);
            // 
            // radio411PhaseSelectUbc
            // 
            resources.ApplyResources(this.radio411PhaseSelectUbc, "radio411PhaseSelectUbc");
            this.radio411PhaseSelectUbc.Name = "radio411PhaseSelectUbc";
            this.radio411PhaseSelectUbc.TabStop = true;
            this.radio411PhaseSelectUbc.UseVisualStyleBackColor = true;
            this.radio411PhaseSelectUbc.Click += new System.EventHandler(this.radio411LineSelect_Click);
            // 
            // radio411PhaseSelectUab
            // 
            resources.ApplyResources(this.radio411PhaseSelectUab, "radio411PhaseSelectUab");
            this.radio411PhaseSelectUab.Name = "radio411PhaseSelectUab";
            this.radio411PhaseSelectUab.TabStop = true;
            this.radio411PhaseSelectUab.UseVisualStyleBackColor = true;
            this.radio411PhaseSelectUab.Click += new System.EventHandler(this.radio411LineSelect_Click);
            // 
            // check411PhaseSelectUc
            // 
            resources.ApplyResources(this.check411PhaseSelectUc, "check411PhaseSelectUc");
            this.check411PhaseSelectUc.Name = "check411PhaseSelectUc";
            this.check411PhaseSelectUc.UseVisualStyleBackColor = true;
            this.check411PhaseSelectUc.Click += new System.EventHandler(this.check411PhaseSelect_Click);
            // 
            // check411PhaseSelectUb
            // 
            resources.ApplyResources(this.check411PhaseSelectUb, "check411PhaseSelectUb");
            this.check411PhaseSelectUb.Name = "check411PhaseSelectUb";
            this.check411PhaseSelectUb.UseVisualStyleBackColor = true;
            this.check411PhaseSelectUb.Click += new System.EventHandler(this.check411PhaseSelect_Click);
            // 
            // check411PhaseSelectUa
            // 
            resources.ApplyResources(this.check411PhaseSelectUa, "check411PhaseSelectUa");
            this.check411PhaseSelectUa.Name = "check411PhaseSelectUa";
            this.check411PhaseSelectUa.UseVisualStyleBackColor = true;
            this.check411PhaseSelectUa.Click += new System.EventHandler(this.check411PhaseSelect_Click);
            // 
            // radio411LineVolt
            // 
            resources.ApplyResources(this.radio411LineVolt, "radio411LineVolt");
            this.radio411LineVolt.Name = "radio411LineVolt";
            this.radio411LineVolt.UseVisualStyleBackColor = true;
            this.radio411LineVolt.Click += new System.EventHandler(this.radio411PhaseLine_Click);
            // 
            // radio411PhaseVolt
            // 
            resources.ApplyResources(this.radio411PhaseVolt, "radio411PhaseVolt");
            this.radio411PhaseVolt.Checked = true;
            this.radio411PhaseVolt.Name = "radio411PhaseVolt";
            this.radio411PhaseVolt.TabStop = true;
            this.radio411PhaseVolt.UseVisualStyleBackColor = true;
            this.radio411PhaseVolt.Click += new System.EventHandler(this.radio411PhaseLine_Click);
            // 
            // radioShort1
            // 
            resources.ApplyResources(this.radioShort1, "radioShort1");
            this.radioShort1.Name = "radioShort1";
            this.radioShort1.TabStop = true;
            this.radioShort1.UseVisualStyleBackColor = true;
            this.radioShort1.Click += new System.EventHandler(this.radio411Dips_Click);
            this.radioShort1.CheckedChanged += new System.EventHandler(this.radio411_CheckedChanged);
            // 
            // radioDips1
            // 
            resources.ApplyResources(this.radioDips1, "radioDips1");
            this.radioDips1.Checked = true;
            this.radioDips1.Name = "radioDips1";
            this.radioDips1.TabStop = true;
            this.radioDips1.UseVisualStyleBackColor = true;
            this.radioDips1.Click += new System.EventHandler(this.radio411Dips_Click);
            this.radioDips1.CheckedChanged += new System.EventHandler(this.radio411_CheckedChanged);
            // 
            // radioVariation1
            // 
            resources.ApplyResources(this.radioVariation1, "radioVariation1");
            this.radioVariation1.Name = "radioVariation1";
            this.radioVariation1.TabStop = true;
            this.radioVariation1.UseVisualStyleBackColor = true;
            this.radioVariation1.Click += new System.EventHandler(this.radio411Dips_Click);
            this.radioVariation1.CheckedChanged += new System.EventHandler(this.radio411_CheckedChanged);
            // 
            // combo411Repeat
            // 
            this.combo411Repeat.FormattingEnabled = true;
            resources.ApplyResources(this.combo411Repeat, "combo411Repeat");
            this.combo411Repeat.Name = "combo411Repeat";
            // 
            // label411Repeat
            // 
            resources.ApplyResources(this.label411Repeat, "label411Repeat");
            this.label411Repeat.Name = "label411Repeat";
            // 
            // group411Trigger
            // 
            this.group411Trigger.Controls.Add(this.check411Trigger4Seq1);
            this.group411Trigger.Controls.Add(this.check411Trigger3Seq1);
            this.group411Trigger.Controls.Add(this.check411Trigger2Seq1);
            this.group411Trigger.Controls.Add(this.check411Trigger1Seq1);
            resources.ApplyResources(this.group411Trigger, "group411Trigger");
            this.group411Trigger.Name = "group411Trigger";
            this.group411Trigger.TabStop = false;
            // 
            // check411Trigger4Seq1
            // 
            resources.ApplyResources(this.check411Trigger4Seq1, "check411Trigger4Seq1");
            this.check411Trigger4Seq1.Name = "check411Trigger4Seq1";
            this.check411Trigger4Seq1.UseVisualStyleBackColor = true;
            this.check411Trigger4Seq1.Click += new System.EventHandler(this.checkTrigger_Click);
            // 
            // check411Trigger3Seq1
            // 
            resources.ApplyResources(this.check411Trigger3Seq1, "check411Trigger3Seq1");
            this.check411Trigger3Seq1.Name = "check411Trigger3Seq1";
            this.check411Trigger3Seq1.UseVisualStyleBackColor = true;
            this.check411Trigger3Seq1.Click += new System.EventHandler(this.checkTrigger_Click);
            // 
            // check411Trigger2Seq1
            // 
            resources.ApplyResources(this.check411Trigger2Seq1, "check411Trigger2Seq1");
            this.check411Trigger2Seq1.Name = "check411Trigger2Seq1";
            this.check411Trigger2Seq1.UseVisualStyleBackColor = true;
            this.check411Trigger2Seq1.Click += new System.EventHandler(this.checkTrigger_Click);
            // 
            // check411Trigger1Seq1
            // 
            resources.ApplyResources(this.check411Trigger1Seq1, "check411Trigger1Seq1");
            this.check411Trigger1Seq1.Name = "check411Trigger1Seq1";
            this.check411Trigger1Seq1.UseVisualStyleBackColor = true;
            this.check411Trigger1Seq1.Click += new System.EventHandler(this.checkTrigger_Click);
            // 
            // Panel429Seq1
            // 
            this.panel429Seq1.BackColor = System.Drawing.Color.Transparent;
            this.panel429Seq1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panel429Seq1.Controls.Add(this.panel429Short);
            this.panel429Seq1.Controls.Add(this.panel429Variations);
            this.panel429Seq1.Controls.Add(this.panel429Dips);
            this.panel429Seq1.Controls.Add(this.panel429SeqLeft);
            resources.ApplyResources(this.panel429Seq1, "panel429Seq1");
            this.panel429Seq1.Name = "panel429Seq1";
            // 
            // panel429Short
            // 
            this.panel429Short.Controls.Add(this.combo429ShortDuration);
            this.panel429Short.Controls.Add(this.label429ShortDuration2);
            this.panel429Short.Controls.Add(this.combo429ShortInterval);
            this.panel429Short.Controls.Add(this.label429ShortInterval2);
            this.panel429Short.Controls.Add(this.combo429ShortImpedance);
            this.panel429Short.Controls.Add(this.label429ShortImpedance);
            this.panel429Short.Controls.Add(this.label429ShortDuration1);
            this.panel429Short.Controls.Add(this.label429ShortInterval1);
            this.panel429Short.Controls.Add(this.combo429ShortUT);
            this.panel429Short.Controls.Add(this.label429ShortUT2);
            this.panel429Short.Controls.Add(this.label429ShortUT1);
            this.panel429Short.Controls.Add(this.picture429Short);
            resources.ApplyResources(this.panel429Short, "panel429Short");
            this.panel429Short.Name = "panel429Short";
            // 
            // combo429ShortDuration
            // 
            this.combo429ShortDuration.FormattingEnabled = true;
            resources.ApplyResources(this.combo429ShortDuration, "combo429ShortDuration");
            this.combo429ShortDuration.Name = "combo429ShortDuration";
            // 
            // label429ShortDuration2
            // 
            resources.ApplyResources(this.label429ShortDuration2, "label429ShortDuration2");
            this.label429ShortDuration2.Name = "label429ShortDuration2";
            // 
            // combo429ShortInterval
            // 
            this.combo429ShortInterval.FormattingEnabled = true;
            resources.ApplyResources(this.combo429ShortInterval, "combo429ShortInterval");
            this.combo429ShortInterval.Name = "combo429ShortInterval";
            // 
            // label429ShortInterval2
            // 
            resources.ApplyResources(this.label429ShortInterval2, "label429ShortInterval2");
            this.label429ShortInterval2.Name = "label429ShortInterval2";
            // 
            // combo429ShortImpedance
            // 
            this.combo429ShortImpedance.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.combo429ShortImpedance.FormattingEnabled = true;
            resources.ApplyResources(this.combo429ShortImpedance, "combo429ShortImpedance");
            this.combo429ShortImpedance.Name = "combo429ShortImpedance";
            // 
            // label429ShortImpedance
            // 
            resources.ApplyResources(this.label429ShortImpedance, "label429ShortImpedance");
            this.label429ShortImpedance.Name = "label429ShortImpedance";
            // 
            // label429ShortDuration1
            // 
            resources.ApplyResources(this.label429ShortDuration1, "label429ShortDuration1");
            this.label429ShortDuration1.Name = "label429ShortDuration1";
            // 
            // label429ShortInterval1
            // 
            resources.ApplyResources(this.label429ShortInterval1, "label429ShortInterval1");
            this.label429ShortInterval1.Name = "label429ShortInterval1";
            // 
            // combo429ShortUT
            // 
            this.combo429ShortUT.FormattingEnabled = true;
            resources.ApplyResources(this.combo429ShortUT, "combo429ShortUT");
            this.combo429ShortUT.Name = "combo429ShortUT";
            // 
            // label429ShortUT2
            // 
            resources.ApplyResources(this.label429ShortUT2, "label429ShortUT2");
            this.label429ShortUT2.Name = "label429ShortUT2";
            // 
            // label429ShortUT1
            // 
            resources.ApplyResources(this.label429ShortUT1, "label429ShortUT1");
            this.label429ShortUT1.Name = "label429ShortUT1";
            // 
            // picture429Short
            // 
            this.picture429Short.BackColor = System.Drawing.Color.Gold;
            resources.ApplyResources(this.picture429Short, "picture429Short");
            this.picture429Short.Name = "picture429Short";
            this.picture429Short.TabStop = false;
            this.picture429Short.Paint += new System.Windows.Forms.PaintEventHandler(this.picture429_Short_Paint);
            // 
            // panel429Variations
            // 
            this.panel429Variations.Controls.Add(this.combo429VariInterval);
            this.panel429Variations.Controls.Add(this.combo429VariRed);
            this.panel429Variations.Controls.Add(this.label429VariInterval2);
            this.panel429Variations.Controls.Add(this.label429VariRed2);
            this.panel429Variations.Controls.Add(this.combo429VariInc);
            this.panel429Variations.Controls.Add(this.label429VariInc2);
            this.panel429Variations.Controls.Add(this.combo429VariDec);
            this.panel429Variations.Controls.Add(this.label429VariDec2);
            this.panel429Variations.Controls.Add(this.label429VariInterval1);
            this.panel429Variations.Controls.Add(this.combo429VariLevel);
            this.panel429Variations.Controls.Add(this.label429VariRed1);
            this.panel429Variations.Controls.Add(this.label429VariInc1);
            this.panel429Variations.Controls.Add(this.label429VariLevel2);
            this.panel429Variations.Controls.Add(this.label429VariDec1);
            this.panel429Variations.Controls.Add(this.combo429VariUT);
            this.panel429Variations.Controls.Add(this.label429VariLevel1);
            this.panel429Variations.Controls.Add(this.label429VariUT2);
            this.panel429Variations.Controls.Add(this.label429VariUT1);
            this.panel429Variations.Controls.Add(this.picture429Variations);
            resources.ApplyResources(this.panel429Variations, "panel429Variations");
            this.panel429Variations.Name = "panel429Variations";
            // 
            // combo429VariInterval
            // 
            this.combo429VariInterval.FormattingEnabled = true;
            resources.ApplyResources(this.combo429VariInterval, "combo429VariInterval");
            this.combo429VariInterval.Name = "combo429VariInterval";
            // 
            // combo429VariRed
            // 
            this.combo429VariRed.FormattingEnabled = true;
            resources.ApplyResources(this.combo429VariRed, "combo429VariRed");
            this.combo429VariRed.Name = "combo429VariRed";
            // 
            // label429VariInterval2
            // 
            resources.ApplyResources(this.label429VariInterval2, "label429VariInterval2");
            this.label429VariInterval2.Name = "label429VariInterval2";
            // 
            // label429VariRed2
            // 
            resources.ApplyResources(this.label429VariRed2, "label429VariRed2");
            this.label429VariRed2.Name = "label429VariRed2";
            // 
            // combo429VariInc
            // 
            this.combo429VariInc.FormattingEnabled = true;
            resources.ApplyResources(this.combo429VariInc, "combo429VariInc");
            this.combo429VariInc.Name = "combo429VariInc";
            // 
            // label429VariInc2
            // 
            resources.ApplyResources(this.label429VariInc2, "label429VariInc2");
            this.label429VariInc2.Name = "label429VariInc2";
            // 
            // combo429VariDec
            // 
            this.combo429VariDec.FormattingEnabled = true;
            resources.ApplyResources(this.combo429VariDec, "combo429VariDec");
            this.combo429VariDec.Name = "combo429VariDec";
            // 
            // label429VariDec2
            // 
            resources.ApplyResources(this.label429VariDec2, "label429VariDec2");
            this.label429VariDec2.Name = "label429VariDec2";
            // 
            // label429VariInterval1
            // 
            resources.ApplyResources(this.label429VariInterval1, "label429VariInterval1");
            this.label429VariInterval1.Name = "label429VariInterval1";
            // 
            // combo429VariLevel
            // 
            this.combo429VariLevel.FormattingEnabled = true;
            resources.ApplyResources(this.combo429VariLevel, "combo429VariLevel");
            this.combo429VariLevel.Name = "combo429VariLevel";
            // 
            // label429VariRed1
            // 
            resources.ApplyResources(this.label429VariRed1, "label429VariRed1");
            this.label429VariRed1.Name = "label429VariRed1";
            // 
            // label429VariInc1
            // 
            resources.ApplyResources(this.label429VariInc1, "label429VariInc1");
            this.label429VariInc1.Name = "label429VariInc1";
            // 
            // label429VariLevel2
            // 
            resources.ApplyResources(this.label429VariLevel2, "label429VariLevel2");
            this.label429VariLevel2.Name = "label429VariLevel2";
            // 
            // label429VariDec1
            // 
            resources.ApplyResources(this.label429VariDec1, "label429VariDec1");
            this.label429VariDec1.Name = "label429VariDec1";
            // 
            // combo429VariUT
            // 
            this.combo429VariUT.FormattingEnabled = true;
            resources.ApplyResources(this.combo429VariUT, "combo429VariUT");
            this.combo429VariUT.Name = "combo429VariUT";
            // 
            // label429VariLevel1
            // 
            resources.ApplyResources(this.label429VariLevel1, "label429VariLevel1");
            this.label429VariLevel1.Name = "label429VariLevel1";
            // 
            // label429VariUT2
            // 
            resources.ApplyResources(this.label429VariUT2, "label429VariUT2");
            this.label429VariUT2.Name = "label429VariUT2";
            // 
            // label429VariUT1
            // 
            resources.ApplyResources(this.label429VariUT1, "label429VariUT1");
            this.label429VariUT1.Name = "label429VariUT1";
            // 
            // picture429Variations
            // 
            this.picture429Variations.BackColor = System.Drawing.Color.Gold;
            resources.ApplyResources(this.picture429Variations, "picture429Variations");
            this.picture429Variations.Name = "picture429Variations";
            this.picture429Variations.TabStop = false;
            this.picture429Variations.Paint += new System.Windows.Forms.PaintEventHandler(this.picture429_variation_Paint);
            // 
            // panel429Dips
            // 
            this.panel429Dips.Controls.Add(this.combo429dipsInterval);
            this.panel429Dips.Controls.Add(this.label429dipsInterval2);
            this.panel429Dips.Controls.Add(this.combo429dipsLevel);
            this.panel429Dips.Controls.Add(this.label429dipsLevel2);
            this.panel429Dips.Controls.Add(this.combo429dipsDuration);
            this.panel429Dips.Controls.Add(this.label429dipsInterval1);
            this.panel429Dips.Controls.Add(this.label429dipsDuration2);
            this.panel429Dips.Controls.Add(this.label429dipsLevel1);
            this.panel429Dips.Controls.Add(this.combo429dipsUT);
            this.panel429Dips.Controls.Add(this.label429dipsDuration1);
            this.panel429Dips.Controls.Add(this.label429dipsUT2);
            this.panel429Dips.Controls.Add(this.label429dipsUT1);
            this.panel429Dips.Controls.Add(this.picture429Dips);
            resources.ApplyResources(this.panel429Dips, "panel429Dips");
            this.panel429Dips.Name = "panel429Dips";
            // 
            // combo429dipsInterval
            // 
            this.combo429dipsInterval.FormattingEnabled = true;
            resources.ApplyResources(this.combo429dipsInterval, "combo429dipsInterval");
            this.combo429dipsInterval.Name = "combo429dipsInterval";
            // 
            // label429dipsInterval2
            // 
            resources.ApplyResources(this.label429dipsInterval2, "label429dipsInterval2");
            this.label429dipsInterval2.Name = "label429dipsInterval2";
            // 
            // combo429dipsLevel
            // 
            this.combo429dipsLevel.FormattingEnabled = true;
            resources.ApplyResources(this.combo429dipsLevel, "combo429dipsLevel");
            this.combo429dipsLevel.Name = "combo429dipsLevel";
            // 
            // label429dipsLevel2
            // 
            resources.ApplyResources(this.label429dipsLevel2, "label429dipsLevel2");
            this.label429dipsLevel2.Name = "label429dipsLevel2";
            // 
            // combo429dipsDuration
            // 
            this.combo429dipsDuration.FormattingEnabled = true;
            resources.ApplyResources(this.combo429dipsDuration, "combo429dipsDuration");
            this.combo429dipsDuration.Name = "combo429dipsDuration";
            // 
            // label429dipsInterval1
            // 
            resources.ApplyResources(this.label429dipsInterval1, "label429dipsInterval1");
            this.label429dipsInterval1.Name = "label429dipsInterval1";
            // 
            // label429dipsDuration2
            // 
            resources.ApplyResources(this.label429dipsDuration2, "label429dipsDuration2");
            this.label429dipsDuration2.Name = "label429dipsDuration2";
            // 
            // label429dipsLevel1
            // 
            resources.ApplyResources(this.label429dipsLevel1, "label429dipsLevel1");
            this.label429dipsLevel1.Name = "label429dipsLevel1";
            // 
            // combo429dipsUT
            // 
            this.combo429dipsUT.FormattingEnabled = true;
            resources.ApplyResources(this.combo429dipsUT, "combo429dipsUT");
            this.combo429dipsUT.Name = "combo429dipsUT";
            // 
            // label429dipsDuration1
            // 
            resources.ApplyResources(this.label429dipsDuration1, "label429dipsDuration1");
            this.label429dipsDuration1.Name = "label429dipsDuration1";
            // 
            // label429dipsUT2
            // 
            resources.ApplyResources(this.label429dipsUT2, "label429dipsUT2");
            this.label429dipsUT2.Name = "label429dipsUT2";
            // 
            // label429dipsUT1
            // 
            resources.ApplyResources(this.label429dipsUT1, "label429dipsUT1");
            this.label429dipsUT1.Name = "label429dipsUT1";
            // 
            // picture429Dips
            // 
            this.picture429Dips.BackColor = System.Drawing.Color.Gold;
            resources.ApplyResources(this.picture429Dips, "picture429Dips");
            this.picture429Dips.Name = "picture429Dips";
            this.picture429Dips.TabStop = false;
            this.picture429Dips.Paint += new System.Windows.Forms.PaintEventHandler(this.picture429_Dips_Paint);
            // 
            // panel429SeqLeft
            // 
            this.panel429SeqLeft.Controls.Add(this.radio429Short);
            this.panel429SeqLeft.Controls.Add(this.radio429Dips);
            this.panel429SeqLeft.Controls.Add(this.radio429variations);
            this.panel429SeqLeft.Controls.Add(this.combo429Repeat);
            this.panel429SeqLeft.Controls.Add(this.label429Repeat);
            this.panel429SeqLeft.Controls.Add(this.group429Trigger);
            resources.ApplyResources(this.panel429SeqLeft, "panel429SeqLeft");
            this.panel429SeqLeft.Name = "panel429SeqLeft";
            // 
            // radio429Short
            // 
            resources.ApplyResources(this.radio429Short, "radio429Short");
            this.radio429Short.Name = "radio429Short";
            this.radio429Short.TabStop = true;
            this.radio429Short.UseVisualStyleBackColor = true;
            this.radio429Short.Click += new System.EventHandler(this.radio429_Click);
            // 
            // radio429Dips
            // 
            resources.ApplyResources(this.radio429Dips, "radio429Dips");
            this.radio429Dips.Checked = true;
            this.radio429Dips.Name = "radio429Dips";
            this.radio429Dips.TabStop = true;
            this.radio429Dips.UseVisualStyleBackColor = true;
            this.radio429Dips.Click += new System.EventHandler(this.radio429_Click);
            // 
            // radio429variations
            // 
            resources.ApplyResources(this.radio429variations, "radio429variations");
            this.radio429variations.Name = "radio429variations";
            this.radio429variations.TabStop = true;
            this.radio429variations.UseVisualStyleBackColor = true;
            this.radio429variations.Click += new System.EventHandler(this.radio429_Click);
            // 
            // combo429Repeat
            // 
            this.combo429Repeat.FormattingEnabled = true;
            resources.ApplyResources(this.combo429Repeat, "combo429Repeat");
            this.combo429Repeat.Name = "combo429Repeat";
            // 
            // label429Repeat
            // 
            resources.ApplyResources(this.label429Repeat, "label429Repeat");
            this.label429Repeat.Name = "label429Repeat";
            // 
            // group429Trigger
            // 
            this.group429Trigger.Controls.Add(this.check429Trigger4Seq1);
            this.group429Trigger.Controls.Add(this.check429Trigger3Seq1);
            this.group429Trigger.Controls.Add(this.check429Trigger2Seq1);
            this.group429Trigger.Controls.Add(this.check429Trigger1Seq1);
            resources.ApplyResources(this.group429Trigger, "group429Trigger");
            this.group429Trigger.Name = "group429Trigger";
            this.group429Trigger.TabStop = false;
            // 
            // check429Trigger4Seq1
            // 
            resources.ApplyResources(this.check429Trigger4Seq1, "check429Trigger4Seq1");
            this.check429Trigger4Seq1.Name = "check429Trigger4Seq1";
            this.check429Trigger4Seq1.UseVisualStyleBackColor = true;
            this.check429Trigger4Seq1.Click += new System.EventHandler(this.checkTrigger_Click);
            // 
            // check429Trigger3Seq1
            // 
            resources.ApplyResources(this.check429Trigger3Seq1, "check429Trigger3Seq1");
            this.check429Trigger3Seq1.Name = "check429Trigger3Seq1";
            this.check429Trigger3Seq1.UseVisualStyleBackColor = true;
            this.check429Trigger3Seq1.Click += new System.EventHandler(this.checkTrigger_Click);
            // 
            // check429Trigger2Seq1
            // 
            resources.ApplyResources(this.check429Trigger2Seq1, "check429Trigger2Seq1");
            this.check429Trigger2Seq1.Name = "check429Trigger2Seq1";
            this.check429Trigger2Seq1.UseVisualStyleBackColor = true;
            this.check429Trigger2Seq1.Click += new System.EventHandler(this.checkTrigger_Click);
            // 
            // check429Trigger1Seq1
            // 
            resources.ApplyResources(this.check429Trigger1Seq1, "check429Trigger1Seq1");
            this.check429Trigger1Seq1.Name = "check429Trigger1Seq1";
            this.check429Trigger1Seq1.UseVisualStyleBackColor = true;
            this.check429Trigger1Seq1.Click += new System.EventHandler(this.checkTrigger_Click);
            // 
            // Panel434Seq1
            // 
            this.panel434Seq1.BackColor = System.Drawing.Color.Transparent;
            this.panel434Seq1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panel434Seq1.Controls.Add(this.panel434Volt);
            this.panel434Seq1.Controls.Add(this.panel434Short);
            this.panel434Seq1.Controls.Add(this.panel434Dips);
            this.panel434Seq1.Controls.Add(this.panel434SeqLeft);
            resources.ApplyResources(this.panel434Seq1, "panel434Seq1");
            this.panel434Seq1.Name = "panel434Seq1";
            // 
            // panel434Volt
            // 
            this.panel434Volt.Controls.Add(this.label434VariUt_LineVolt);
            this.panel434Volt.Controls.Add(this.combo434VoltInterval);
            this.panel434Volt.Controls.Add(this.combo434VoltReduced);
            this.panel434Volt.Controls.Add(this.label434VoltInterval2);
            this.panel434Volt.Controls.Add(this.label434VoltReduced2);
            this.panel434Volt.Controls.Add(this.combo434VoltRise);
            this.panel434Volt.Controls.Add(this.label434VoltRise2);
            this.panel434Volt.Controls.Add(this.combo434VoltFall);
            this.panel434Volt.Controls.Add(this.label434VoltFall2);
            this.panel434Volt.Controls.Add(this.label434VoltInterval1);
            this.panel434Volt.Controls.Add(this.combo434VoltLevel);
            this.panel434Volt.Controls.Add(this.label434VoltReduced1);
            this.panel434Volt.Controls.Add(this.label434VoltRise1);
            this.panel434Volt.Controls.Add(this.label434VoltLevel2);
            this.panel434Volt.Controls.Add(this.label434VoltFall1);
            this.panel434Volt.Controls.Add(this.combo434VoltUT);
            this.panel434Volt.Controls.Add(this.label434VariLevel);
            this.panel434Volt.Controls.Add(this.label434VoltUT2);
            this.panel434Volt.Controls.Add(this.label434VoltUT1);
            this.panel434Volt.Controls.Add(this.picture434Volt);
            resources.ApplyResources(this.panel434Volt, "panel434Volt");
            this.panel434Volt.Name = "panel434Volt";
            // 
            // label434VariUt_LineVolt
            // 
            resources.ApplyResources(this.label434VariUt_LineVolt, "label434VariUt_LineVolt");
            this.label434VariUt_LineVolt.Name = "label434VariUt_LineVolt";
            // 
            // combo434VoltInterval
            // 
            this.combo434VoltInterval.FormattingEnabled = true;
            resources.ApplyResources(this.combo434VoltInterval, "combo434VoltInterval");
            this.combo434VoltInterval.Name = "combo434VoltInterval";
            // 
            // combo434VoltReduced
            // 
            this.combo434VoltReduced.FormattingEnabled = true;
            resources.ApplyResources(this.combo434VoltReduced, "combo434VoltReduced");
            this.combo434VoltReduced.Name = "combo434VoltReduced";
            // 
            // label434VoltInterval2
            // 
            resources.ApplyResources(this.label434VoltInterval2, "label434VoltInterval2");
            this.label434VoltInterval2.Name = "label434VoltInterval2";
            // 
            // label434VoltReduced2
            // 
            resources.ApplyResources(this.label434VoltReduced2, "label434VoltReduced2");
            this.label434VoltReduced2.Name = "label434VoltReduced2";
            // 
            // combo434VoltRise
            // 
            this.combo434VoltRise.FormattingEnabled = true;
            resources.ApplyResources(this.combo434VoltRise, "combo434VoltRise");
            this.combo434VoltRise.Name = "combo434VoltRise";
            // 
            // label434VoltRise2
            // 
            resources.ApplyResources(this.label434VoltRise2, "label434VoltRise2");
            this.label434VoltRise2.Name = "label434VoltRise2";
            // 
            // combo434VoltFall
            // 
            this.combo434VoltFall.FormattingEnabled = true;
            resources.ApplyResources(this.combo434VoltFall, "combo434VoltFall");
            this.combo434VoltFall.Name = "combo434VoltFall";
            // 
            // label434VoltFall2
            // 
            resources.ApplyResources(this.label434VoltFall2, "label434VoltFall2");
            this.label434VoltFall2.Name = "label434VoltFall2";
            // 
            // label434VoltInterval1
            // 
            resources.ApplyResources(this.label434VoltInterval1, "label434VoltInterval1");
            this.label434VoltInterval1.Name = "label434VoltInterval1";
            // 
            // combo434VoltLevel
            // 
            this.combo434VoltLevel.FormattingEnabled = true;
            resources.ApplyResources(this.combo434VoltLevel, "combo434VoltLevel");
            this.combo434VoltLevel.Name = "combo434VoltLevel";
            // 
            // label434VoltReduced1
            // 
            resources.ApplyResources(this.label434VoltReduced1, "label434VoltReduced1");
            this.label434VoltReduced1.Name = "label434VoltReduced1";
            // 
            // label434VoltRise1
            // 
            resources.ApplyResources(this.label434VoltRise1, "label434VoltRise1");
            this.label434VoltRise1.Name = "label434VoltRise1";
            // 
            // label434VoltLevel2
            // 
            resources.ApplyResources(this.label434VoltLevel2, "label434VoltLevel2");
            this.label434VoltLevel2.Name = "label434VoltLevel2";
            // 
            // label434VoltFall1
            // 
            resources.ApplyResources(this.label434VoltFall1, "label434VoltFall1");
            this.label434VoltFall1.Name = "label434VoltFall1";
            // 
            // combo434VoltUT
            // 
            this.combo434VoltUT.FormattingEnabled = true;
            resources.ApplyResources(this.combo434VoltUT, "combo434VoltUT");
            this.combo434VoltUT.Name = "combo434VoltUT";
            // 
            // label434VariLevel
            // 
            resources.ApplyResources(this.label434VariLevel, "label434VariLevel");
            this.label434VariLevel.Name = "label434VariLevel";
            // 
            // label434VoltUT2
            // 
            resources.ApplyResources(this.label434VoltUT2, "label434VoltUT2");
            this.label434VoltUT2.Name = "label434VoltUT2";
            // 
            // label434VoltUT1
            // 
            resources.ApplyResources(this.label434VoltUT1, "label434VoltUT1");
            this.label434VoltUT1.Name = "label434VoltUT1";
            // 
            // picture434Volt
            // 
            this.picture434Volt.BackColor = System.Drawing.Color.Gold;
            resources.ApplyResources(this.picture434Volt, "picture434Volt");
            this.picture434Volt.Name = "picture434Volt";
            this.picture434Volt.TabStop = false;
            this.picture434Volt.Paint += new System.Windows.Forms.PaintEventHandler(this.picture434_Volt_Paint);
            // 
            // panel434Short
            // 
            this.panel434Short.Controls.Add(this.label434Short_sec);
            this.panel434Short.Controls.Add(this.label434ShortAngleAB_Line);
            this.panel434Short.Controls.Add(this.label434ShortUt_LineVolt);
            this.panel434Short.Controls.Add(this.combo434ShortCycle);
            this.panel434Short.Controls.Add(this.label434ShortCycle2);
            this.panel434Short.Controls.Add(this.combo434ShortInterval);
            this.panel434Short.Controls.Add(this.label434ShortInterval2);
            this.panel434Short.Controls.Add(this.combo434ShortAngle);
            this.panel434Short.Controls.Add(this.label434ShortCycle1);
            this.panel434Short.Controls.Add(this.label434ShortInterval1);
            this.panel434Short.Controls.Add(this.label434ShortAngle2);
            this.panel434Short.Controls.Add(this.combo434ShortUT);
            this.panel434Short.Controls.Add(this.label434ShortWaitPhaseAngle);
            this.panel434Short.Controls.Add(this.label434ShortAngle1);
            this.panel434Short.Controls.Add(this.label434ShortUT2);
            this.panel434Short.Controls.Add(this.label434ShortUT1);
            this.panel434Short.Controls.Add(this.picture434Short);
            resources.ApplyResources(this.panel434Short, "panel434Short");
            this.panel434Short.Name = "panel434Short";
            // 
            // label434Short_sec
            // 
            resources.ApplyResources(this.label434Short_sec, "label434Short_sec");
            this.label434Short_sec.Name = "label434Short_sec";
            // 
            // label434ShortAngleAB_Line
            // 
            resources.ApplyResources(this.label434ShortAngleAB_Line, "label434ShortAngleAB_Line");
            this.label434ShortAngleAB_Line.Name = "label434ShortAngleAB_Line";
            // 
            // label434ShortUt_LineVolt
            // 
            resources.ApplyResources(this.label434ShortUt_LineVolt, "label434ShortUt_LineVolt");
            this.label434ShortUt_LineVolt.Name = "label434ShortUt_LineVolt";
            // 
            // combo434ShortCycle
            // 
            this.combo434ShortCycle.FormattingEnabled = true;
            resources.ApplyResources(this.combo434ShortCycle, "combo434ShortCycle");
            this.combo434ShortCycle.Name = "combo434ShortCycle";
            // 
            // label434ShortCycle2
            // 
            resources.ApplyResources(this.label434ShortCycle2, "label434ShortCycle2");
            this.label434ShortCycle2.Name = "label434ShortCycle2";
            // 
            // combo434ShortInterval
            // 
            this.combo434ShortInterval.FormattingEnabled = true;
            resources.ApplyResources(this.combo434ShortInterval, "combo434ShortInterval");
            this.combo434ShortInterval.Name = "combo434ShortInterval";
            // 
            // label434ShortInterval2
            // 
            resources.ApplyResources(this.label434ShortInterval2, "label434ShortInterval2");
            this.label434ShortInterval2.Name = "label434ShortInterval2";
            // 
            // combo434ShortAngle
            // 
            this.combo434ShortAngle.FormattingEnabled = true;
            resources.ApplyResources(this.combo434ShortAngle, "combo434ShortAngle");
            this.combo434ShortAngle.Name = "combo434ShortAngle";
            // 
            // label434ShortCycle1
            // 
            resources.ApplyResources(this.label434ShortCycle1, "label434ShortCycle1");
            this.label434ShortCycle1.Name = "label434ShortCycle1";
            // 
            // label434ShortInterval1
            // 
            resources.ApplyResources(this.label434ShortInterval1, "label434ShortInterval1");
            this.label434ShortInterval1.Name = "label434ShortInterval1";
            // 
            // label434ShortAngle2
            // 
            resources.ApplyResources(this.label434ShortAngle2, "label434ShortAngle2");
            this.label434ShortAngle2.Name = "label434ShortAngle2";
            // 
            // combo434ShortUT
            // 
            this.combo434ShortUT.FormattingEnabled = true;
            resources.ApplyResources(this.combo434ShortUT, "combo434ShortUT");
            this.combo434ShortUT.Name = "combo434ShortUT";
            // 
            // label434ShortWaitPhaseAngle
            // 
            resources.ApplyResources(this.label434ShortWaitPhaseAngle, "label434ShortWaitPhaseAngle");
            this.label434ShortWaitPhaseAngle.Name = "label434ShortWaitPhaseAngle";
            // 
            // label434ShortAngle1
            // 
            resources.ApplyResources(this.label434ShortAngle1, "label434ShortAngle1");
            this.label434ShortAngle1.Name = "label434ShortAngle1";
            // 
            // label434ShortUT2
            // 
            resources.ApplyResources(this.label434ShortUT2, "label434ShortUT2");
            this.label434ShortUT2.Name = "label434ShortUT2";
            // 
            // label434ShortUT1
            // 
            resources.ApplyResources(this.label434ShortUT1, "label434ShortUT1");
            this.label434ShortUT1.Name = "label434ShortUT1";
            // 
            // picture434Short
            // 
            this.picture434Short.BackColor = System.Drawing.Color.Gold;
            resources.ApplyResources(this.picture434Short, "picture434Short");
            this.picture434Short.Name = "picture434Short";
            this.picture434Short.TabStop = false;
            this.picture434Short.Paint += new System.Windows.Forms.PaintEventHandler(this.picture434_Short_Paint);
            // 
            // panel434Dips
            // 
            this.panel434Dips.Controls.Add(this.label434Dips_sec);
            this.panel434Dips.Controls.Add(this.label434DipsAngleAB_Line);
            this.panel434Dips.Controls.Add(this.label434DipsUt_LineVolt);
            this.panel434Dips.Controls.Add(this.combo434DipsCycle);
            this.panel434Dips.Controls.Add(this.label434DipsCycle2);
            this.panel434Dips.Controls.Add(this.combo434DipsInterval);
            this.panel434Dips.Controls.Add(this.label434DipsInterval2);
            this.panel434Dips.Controls.Add(this.combo434DipsLevel);
            this.panel434Dips.Controls.Add(this.label434DipsLevel2);
            this.panel434Dips.Controls.Add(this.combo434DipsAngle);
            this.panel434Dips.Controls.Add(this.label434DipsCycle1);
            this.panel434Dips.Controls.Add(this.label434DipsInterval1);
            this.panel434Dips.Controls.Add(this.label434DipsAngle2);
            this.panel434Dips.Controls.Add(this.label434DipsLevel1);
            this.panel434Dips.Controls.Add(this.combo434DipsUT);
            this.panel434Dips.Controls.Add(this.label434DipsWaitPhaseAngle);
            this.panel434Dips.Controls.Add(this.label434DipsAngle1);
            this.panel434Dips.Controls.Add(this.label434DipsUT2);
            this.panel434Dips.Controls.Add(this.label434DipsUT1);
            this.panel434Dips.Controls.Add(this.picture434Dips);
            resources.ApplyResources(this.panel434Dips, "panel434Dips");
            this.panel434Dips.Name = "panel434Dips";
            // 
            // label434Dips_sec
            // 
            resources.ApplyResources(this.label434Dips_sec, "label434Dips_sec");
            this.label434Dips_sec.Name = "label434Dips_sec";
            // 
            // label434DipsAngleAB_Line
            // 
            resources.ApplyResources(this.label434DipsAngleAB_Line, "label434DipsAngleAB_Line");
            this.label434DipsAngleAB_Line.Name = "label434DipsAngleAB_Line";
            // 
            // label434DipsUt_LineVolt
            // 
            resources.ApplyResources(this.label434DipsUt_LineVolt, "label434DipsUt_LineVolt");
            this.label434DipsUt_LineVolt.Name = "label434DipsUt_LineVolt";
            // 
            // combo434DipsCycle
            // 
            this.combo434DipsCycle.FormattingEnabled = true;
            resources.ApplyResources(this.combo434DipsCycle, "combo434DipsCycle");
            this.combo434DipsCycle.Name = "combo434DipsCycle";
            // 
            // label434DipsCycle2
            // 
            resources.ApplyResources(this.label434DipsCycle2, "label434DipsCycle2");
            this.label434DipsCycle2.Name = "label434DipsCycle2";
            // 
            // combo434DipsInterval
            // 
            this.combo434DipsInterval.FormattingEnabled = true;
            resources.ApplyResources(this.combo434DipsInterval, "combo434DipsInterval");
            this.combo434DipsInterval.Name = "combo434DipsInterval";
            // 
            // label434DipsInterval2
            // 
            resources.ApplyResources(this.label434DipsInterval2, "label434DipsInterval2");
            this.label434DipsInterval2.Name = "label434DipsInterval2";
            // 
            // combo434DipsLevel
            // 
            this.combo434DipsLevel.FormattingEnabled = true;
            resources.ApplyResources(this.combo434DipsLevel, "combo434DipsLevel");
            this.combo434DipsLevel.Name = "combo434DipsLevel";
            // 
            // label434DipsLevel2
            // 
            resources.ApplyResources(this.label434DipsLevel2, "label434DipsLevel2");
            this.label434DipsLevel2.Name = "label434DipsLevel2";
            // 
            // combo434DipsAngle
            // 
            this.combo434DipsAngle.FormattingEnabled = true;
            resources.ApplyResources(this.combo434DipsAngle, "combo434DipsAngle");
            this.combo434DipsAngle.Name = "combo434DipsAngle";
            // 
            // label434DipsCycle1
            // 
            resources.ApplyResources(this.label434DipsCycle1, "label434DipsCycle1");
            this.label434DipsCycle1.Name = "label434DipsCycle1";
            // 
            // label434DipsInterval1
            // 
            resources.ApplyResources(this.label434DipsInterval1, "label434DipsInterval1");
            this.label434DipsInterval1.Name = "label434DipsInterval1";
            // 
            // label434DipsAngle2
            // 
            resources.ApplyResources(this.label434DipsAngle2, "label434DipsAngle2");
            this.label434DipsAngle2.Name = "label434DipsAngle2";
            // 
            // label434DipsLevel1
            // 
            resources.ApplyResources(this.label434DipsLevel1, "label434DipsLevel1");
            this.label434DipsLevel1.Name = "label434DipsLevel1";
            // 
            // combo434DipsUT
            // 
            this.combo434DipsUT.FormattingEnabled = true;
            resources.ApplyResources(this.combo434DipsUT, "combo434DipsUT");
            this.combo434DipsUT.Name = "combo434DipsUT";
            // 
            // label434DipsWaitPhaseAngle
            // 
            resources.ApplyResources(this.label434DipsWaitPhaseAngle, "label434DipsWaitPhaseAngle");
            this.label434DipsWaitPhaseAngle.Name = "label434DipsWaitPhaseAngle";
            // 
            // label434DipsAngle1
            // 
            resources.ApplyResources(this.label434DipsAngle1, "label434DipsAngle1");
            this.label434DipsAngle1.Name = "label434DipsAngle1";
            // 
            // label434DipsUT2
            // 
            resources.ApplyResources(this.label434DipsUT2, "label434DipsUT2");
            this.label434DipsUT2.Name = "label434DipsUT2";
            // 
            // label434DipsUT1
            // 
            resources.ApplyResources(this.label434DipsUT1, "label434DipsUT1");
            this.label434DipsUT1.Name = "label434DipsUT1";
            // 
            // picture434Dips
            // 
            this.picture434Dips.BackColor = System.Drawing.Color.Gold;
            resources.ApplyResources(this.picture434Dips, "picture434Dips");
            this.picture434Dips.Name = "picture434Dips";
            this.picture434Dips.TabStop = false;
            this.picture434Dips.Paint += new System.Windows.Forms.PaintEventHandler(this.picture434_Dips_Paint);
            // 
            // panel434SeqLeft
            // 
            this.panel434SeqLeft.Controls.Add(this.group434PhaseSelect);
            this.panel434SeqLeft.Controls.Add(this.radio434Short);
            this.panel434SeqLeft.Controls.Add(this.radio434Dips);
            this.panel434SeqLeft.Controls.Add(this.radio434Voltage);
            this.panel434SeqLeft.Controls.Add(this.combo434Repeat);
            this.panel434SeqLeft.Controls.Add(this.label434Repeat);
            this.panel434SeqLeft.Controls.Add(this.group434Trigger);
            resources.ApplyResources(this.panel434SeqLeft, "panel434SeqLeft");
            this.panel434SeqLeft.Name = "panel434SeqLeft";
            // 
            // group434PhaseSelect
            // 
            
            this.group434PhaseSelect.Controls.Add(this.button434PheseSelectCopy);
            this.group434PhaseSelect.Controls.Add(this.panel434LineVoltSelect);
            this.group434PhaseSelect.Controls.Add(this.check434PhaseSelectUc);
            this.group434PhaseSelect.Controls.Add(this.check434PhaseSelectUb);
            this.group434PhaseSelect.Controls.Add(this.check434PhaseSelectUa);
            this.group434PhaseSelect.Controls.Add(this.radio434LineVolt);
            this.group434PhaseSelect.Controls.Add(this.radio434PhaseVolt);
            resources.ApplyResources(this.group434PhaseSelect, "group434PhaseSelect");
            this.group434PhaseSelect.Name = "group434PhaseSelect";
            this.group434PhaseSelect.TabStop = false;
            // 
            // button434PheseSelectCopy
            // 
            resources.ApplyResources(this.button434PheseSelectCopy, "button434PheseSelectCopy");
            this.button434PheseSelectCopy.Name = "button434PheseSelectCopy";
            this.button434PheseSelectCopy.UseVisualStyleBackColor = true;
            this.button434PheseSelectCopy.Click += new System.EventHandler(this.button434PheseSelectCopy_Click);
            // 
            // panel434LineVoltSelect
            // 
            this.panel434LineVoltSelect.BackColor = System.Drawing.Color.Transparent;
            this.panel434LineVoltSelect.Controls.Add(this.radio434PhaseSelectUca);
            this.panel434LineVoltSelect.Controls.Add(this.radio434PhaseSelectUbc);
            this.panel434LineVoltSelect.Controls.Add(this.radio434PhaseSelectUab);
            resources.ApplyResources(this.panel434LineVoltSelect, "panel434LineVoltSelect");
            this.panel434LineVoltSelect.Name = "panel434LineVoltSelect";
            // 
            // radio434PhaseSelectUca
            // 
            resources.ApplyResources(this.radio434PhaseSelectUca, "radio434PhaseSelectUca");
            this.radio434PhaseSelectUca.Name = "radio434PhaseSelectUca";
            this.radio434PhaseSelectUca.TabStop = true;
            this.radio434PhaseSelectUca.UseVisualStyleBackColor = true;
            this.radio434PhaseSelectUca.Click += new System.EventHandler(this.radio434LineSelect_Click);
            // 
            // radio434PhaseSelectUbc
            // 
            resources.ApplyResources(this.radio434PhaseSelectUbc, "radio434PhaseSelectUbc");
            this.radio434PhaseSelectUbc.Name = "radio434PhaseSelectUbc";
            this.radio434PhaseSelectUbc.TabStop = true;
            this.radio434PhaseSelectUbc.UseVisualStyleBackColor = true;
            this.radio434PhaseSelectUbc.Click += new System.EventHandler(this.radio434LineSelect_Click);
            // 
            // radio434PhaseSelectUab
            // 
            resources.ApplyResources(this.radio434PhaseSelectUab, "radio434PhaseSelectUab");
            this.radio434PhaseSelectUab.Name = "radio434PhaseSelectUab";
            this.radio434PhaseSelectUab.TabStop = true;
            this.radio434PhaseSelectUab.UseVisualStyleBackColor = true;
            this.radio434PhaseSelectUab.Click += new System.EventHandler(this.radio434LineSelect_Click);
            // 
            // check434PhaseSelectUc
            // 
            resources.ApplyResources(this.check434PhaseSelectUc, "check434PhaseSelectUc");
            this.check434PhaseSelectUc.Name = "check434PhaseSelectUc";
            this.check434PhaseSelectUc.UseVisualStyleBackColor = true;
            this.check434PhaseSelectUc.Click += new System.EventHandler(this.check434PhaseSelect_Click);
            // 
            // check434PhaseSelectUb
            // 
            resources.ApplyResources(this.check434PhaseSelectUb, "check434PhaseSelectUb");
            this.check434PhaseSelectUb.Name = "check434PhaseSelectUb";
            this.check434PhaseSelectUb.UseVisualStyleBackColor = true;
            this.check434PhaseSelectUb.Click += new System.EventHandler(this.check434PhaseSelect_Click);
            // 
            // check434PhaseSelectUa
            // 
            resources.ApplyResources(this.check434PhaseSelectUa, "check434PhaseSelectUa");
            this.check434PhaseSelectUa.Name = "check434PhaseSelectUa";
            this.check434PhaseSelectUa.UseVisualStyleBackColor = true;
            this.check434PhaseSelectUa.Click += new System.EventHandler(this.check434PhaseSelect_Click);
            // 
            // radio434LineVolt
            // 
            resources.ApplyResources(this.radio434LineVolt, "radio434LineVolt");
            this.radio434LineVolt.Name = "radio434LineVolt";
            this.radio434LineVolt.UseVisualStyleBackColor = true;
            this.radio434LineVolt.Click += new System.EventHandler(this.radio434PhaseLine_Click);
            // 
            // radio434PhaseVolt
            // 
            resources.ApplyResources(this.radio434PhaseVolt, "radio434PhaseVolt");
            this.radio434PhaseVolt.Checked = true;
            this.radio434PhaseVolt.Name = "radio434PhaseVolt";
            this.radio434PhaseVolt.TabStop = true;
            this.radio434PhaseVolt.UseVisualStyleBackColor = true;
            this.radio434PhaseVolt.Click += new System.EventHandler(this.radio434PhaseLine_Click);
            // 
            // radio434Short
            // 
            resources.ApplyResources(this.radio434Short, "radio434Short");
            this.radio434Short.Name = "radio434Short";
            this.radio434Short.TabStop = true;
            this.radio434Short.UseVisualStyleBackColor = true;
            this.radio434Short.Click += new System.EventHandler(this.radio434_Click);
            this.radio434Short.CheckedChanged += new System.EventHandler(this.radio434_CheckedChanged);
            // 
            // radio434Dips
            // 
            resources.ApplyResources(this.radio434Dips, "radio434Dips");
            this.radio434Dips.Checked = true;
            this.radio434Dips.Name = "radio434Dips";
            this.radio434Dips.TabStop = true;
            this.radio434Dips.UseVisualStyleBackColor = true;
            this.radio434Dips.Click += new System.EventHandler(this.radio434_Click);
            this.radio434Dips.CheckedChanged += new System.EventHandler(this.radio434_CheckedChanged);
            // 
            // radio434Voltage
            // 
            resources.ApplyResources(this.radio434Voltage, "radio434Voltage");
            this.radio434Voltage.Name = "radio434Voltage";
            this.radio434Voltage.TabStop = true;
            this.radio434Voltage.UseVisualStyleBackColor = true;
            this.radio434Voltage.Click += new System.EventHandler(this.radio434_Click);
            this.radio434Voltage.CheckedChanged += new System.EventHandler(this.radio434_CheckedChanged);
            // 
            // combo434Repeat
            // 
            this.combo434Repeat.FormattingEnabled = true;
            resources.ApplyResources(this.combo434Repeat, "combo434Repeat");
            this.combo434Repeat.Name = "combo434Repeat";
            // 
            // label434Repeat
            // 
            resources.ApplyResources(this.label434Repeat, "label434Repeat");
            this.label434Repeat.Name = "label434Repeat";
            // 
            // group434Trigger
            // 
            this.group434Trigger.Controls.Add(this.check434Trigger4Seq1);
            this.group434Trigger.Controls.Add(this.check434Trigger3Seq1);
            this.group434Trigger.Controls.Add(this.check434Trigger2Seq1);
            this.group434Trigger.Controls.Add(this.check434Trigger1Seq1);
            resources.ApplyResources(this.group434Trigger, "group434Trigger");
            this.group434Trigger.Name = "group434Trigger";
            this.group434Trigger.TabStop = false;
            // 
            // check434Trigger4Seq1
            // 
            resources.ApplyResources(this.check434Trigger4Seq1, "check434Trigger4Seq1");
            this.check434Trigger4Seq1.Name = "check434Trigger4Seq1";
            this.check434Trigger4Seq1.UseVisualStyleBackColor = true;
            this.check434Trigger4Seq1.Click += new System.EventHandler(this.checkTrigger_Click);
            // 
            // check434Trigger3Seq1
            // 
            resources.ApplyResources(this.check434Trigger3Seq1, "check434Trigger3Seq1");
            this.check434Trigger3Seq1.Name = "check434Trigger3Seq1";
            this.check434Trigger3Seq1.UseVisualStyleBackColor = true;
            this.check434Trigger3Seq1.Click += new System.EventHandler(this.checkTrigger_Click);
            // 
            // check434Trigger2Seq1
            // 
            resources.ApplyResources(this.check434Trigger2Seq1, "check434Trigger2Seq1");
            this.check434Trigger2Seq1.Name = "check434Trigger2Seq1";
            this.check434Trigger2Seq1.UseVisualStyleBackColor = true;
            this.check434Trigger2Seq1.Click += new System.EventHandler(this.checkTrigger_Click);
            // 
            // check434Trigger1Seq1
            // 
            resources.ApplyResources(this.check434Trigger1Seq1, "check434Trigger1Seq1");
            this.check434Trigger1Seq1.Name = "check434Trigger1Seq1";
            this.check434Trigger1Seq1.UseVisualStyleBackColor = true;
            this.check434Trigger1Seq1.Click += new System.EventHandler(this.checkTrigger_Click);
            // 
            // Panel428Seq1
            // 
            this.panel428Seq1.BackColor = System.Drawing.Color.Transparent;
            this.panel428Seq1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panel428Seq1.Controls.Add(this.panel428Variation);
            this.panel428Seq1.Controls.Add(this.panel428SeqLeft);
            resources.ApplyResources(this.panel428Seq1, "panel428Seq1");
            this.panel428Seq1.Name = "panel428Seq1";
            // 
            // panel428Variation
            // 
            this.panel428Variation.Controls.Add(this.combo428df2);
            this.panel428Variation.Controls.Add(this.label428dfSec);
            this.panel428Variation.Controls.Add(this.combo428f12);
            this.panel428Variation.Controls.Add(this.label428f1Sec);
            this.panel428Variation.Controls.Add(this.combo428f22);
            this.panel428Variation.Controls.Add(this.combo428f21);
            this.panel428Variation.Controls.Add(this.label428f2Sec);
            this.panel428Variation.Controls.Add(this.label428f2Unit);
            this.panel428Variation.Controls.Add(this.combo428df1);
            this.panel428Variation.Controls.Add(this.label428dfPer);
            this.panel428Variation.Controls.Add(this.combo428tp2);
            this.panel428Variation.Controls.Add(this.label428tp2Sec);
            this.panel428Variation.Controls.Add(this.combo428tp1);
            this.panel428Variation.Controls.Add(this.label428f2Title);
            this.panel428Variation.Controls.Add(this.label428dfTitle);
            this.panel428Variation.Controls.Add(this.label428tp1Sec);
            this.panel428Variation.Controls.Add(this.label428tp2Title);
            this.panel428Variation.Controls.Add(this.combo428f11);
            this.panel428Variation.Controls.Add(this.label428tp1Title);
            this.panel428Variation.Controls.Add(this.label428f1Unit);
            this.panel428Variation.Controls.Add(this.label428f1Title);
            this.panel428Variation.Controls.Add(this.picture428Variation);
            resources.ApplyResources(this.panel428Variation, "panel428Variation");
            this.panel428Variation.Name = "panel428Variation";
            // 
            // combo428df2
            // 
            this.combo428df2.FormattingEnabled = true;
            resources.ApplyResources(this.combo428df2, "combo428df2");
            this.combo428df2.Name = "combo428df2";
            // 
            // label428dfSec
            // 
            resources.ApplyResources(this.label428dfSec, "label428dfSec");
            this.label428dfSec.Name = "label428dfSec";
            // 
            // combo428f12
            // 
            this.combo428f12.FormattingEnabled = true;
            resources.ApplyResources(this.combo428f12, "combo428f12");
            this.combo428f12.Name = "combo428f12";
            // 
            // label428f1Sec
            // 
            resources.ApplyResources(this.label428f1Sec, "label428f1Sec");
            this.label428f1Sec.Name = "label428f1Sec";
            // 
            // combo428f22
            // 
            this.combo428f22.FormattingEnabled = true;
            resources.ApplyResources(this.combo428f22, "combo428f22");
            this.combo428f22.Name = "combo428f22";
            // 
            // combo428f21
            // 
            this.combo428f21.FormattingEnabled = true;
            resources.ApplyResources(this.combo428f21, "combo428f21");
            this.combo428f21.Name = "combo428f21";
            // 
            // label428f2Sec
            // 
            resources.ApplyResources(this.label428f2Sec, "label428f2Sec");
            this.label428f2Sec.Name = "label428f2Sec";
            // 
            // label428f2Unit
            // 
            resources.ApplyResources(this.label428f2Unit, "label428f2Unit");
            this.label428f2Unit.Name = "label428f2Unit";
            // 
            // combo428df1
            // 
            this.combo428df1.FormattingEnabled = true;
            resources.ApplyResources(this.combo428df1, "combo428df1");
            this.combo428df1.Name = "combo428df1";
            // 
            // label428dfPer
            // 
            resources.ApplyResources(this.label428dfPer, "label428dfPer");
            this.label428dfPer.Name = "label428dfPer";
            // 
            // combo428tp2
            // 
            this.combo428tp2.FormattingEnabled = true;
            resources.ApplyResources(this.combo428tp2, "combo428tp2");
            this.combo428tp2.Name = "combo428tp2";
            // 
            // label428tp2Sec
            // 
            resources.ApplyResources(this.label428tp2Sec, "label428tp2Sec");
            this.label428tp2Sec.Name = "label428tp2Sec";
            // 
            // combo428tp1
            // 
            this.combo428tp1.FormattingEnabled = true;
            resources.ApplyResources(this.combo428tp1, "combo428tp1");
            this.combo428tp1.Name = "combo428tp1";
            // 
            // label428f2Title
            // 
            resources.ApplyResources(this.label428f2Title, "label428f2Title");
            this.label428f2Title.Name = "label428f2Title";
            // 
            // label428dfTitle
            // 
            resources.ApplyResources(this.label428dfTitle, "label428dfTitle");
            this.label428dfTitle.Name = "label428dfTitle";
            // 
            // label428tp1Sec
            // 
            resources.ApplyResources(this.label428tp1Sec, "label428tp1Sec");
            this.label428tp1Sec.Name = "label428tp1Sec";
            // 
            // label428tp2Title
            // 
            resources.ApplyResources(this.label428tp2Title, "label428tp2Title");
            this.label428tp2Title.Name = "label428tp2Title";
            // 
            // combo428f11
            // 
            this.combo428f11.FormattingEnabled = true;
            resources.ApplyResources(this.combo428f11, "combo428f11");
            this.combo428f11.Name = "combo428f11";
            // 
            // label428tp1Title
            // 
            resources.ApplyResources(this.label428tp1Title, "label428tp1Title");
            this.label428tp1Title.Name = "label428tp1Title";
            // 
            // label428f1Unit
            // 
            resources.ApplyResources(this.label428f1Unit, "label428f1Unit");
            this.label428f1Unit.Name = "label428f1Unit";
            // 
            // label428f1Title
            // 
            resources.ApplyResources(this.label428f1Title, "label428f1Title");
            this.label428f1Title.Name = "label428f1Title";
            // 
            // picture428Variation
            // 
            this.picture428Variation.BackColor = System.Drawing.Color.Gold;
            resources.ApplyResources(this.picture428Variation, "picture428Variation");
            this.picture428Variation.Name = "picture428Variation";
            this.picture428Variation.TabStop = false;
            this.picture428Variation.Paint += new System.Windows.Forms.PaintEventHandler(this.picture428_Variation_Paint);
            // 
            // panel428SeqLeft
            // 
            this.panel428SeqLeft.Controls.Add(this.combo428Repeat);
            this.panel428SeqLeft.Controls.Add(this.label428Repeat);
            this.panel428SeqLeft.Controls.Add(this.group428Trigger);
            resources.ApplyResources(this.panel428SeqLeft, "panel428SeqLeft");
            this.panel428SeqLeft.Name = "panel428SeqLeft";
            // 
            // combo428Repeat
            // 
            this.combo428Repeat.FormattingEnabled = true;
            resources.ApplyResources(this.combo428Repeat, "combo428Repeat");
            this.combo428Repeat.Name = "combo428Repeat";
            // 
            // label428Repeat
            // 
            resources.ApplyResources(this.label428Repeat, "label428Repeat");
            this.label428Repeat.Name = "label428Repeat";
            // 
            // group428Trigger
            // 
            this.group428Trigger.Controls.Add(this.check428Trigger5Seq1);
            this.group428Trigger.Controls.Add(this.check428Trigger4Seq1);
            this.group428Trigger.Controls.Add(this.check428Trigger3Seq1);
            this.group428Trigger.Controls.Add(this.check428Trigger2Seq1);
            this.group428Trigger.Controls.Add(this.check428Trigger1Seq1);
            resources.ApplyResources(this.group428Trigger, "group428Trigger");
            this.group428Trigger.Name = "group428Trigger";
            this.group428Trigger.TabStop = false;
            // 
            // check428Trigger5Seq1
            // 
            resources.ApplyResources(this.check428Trigger5Seq1, "check428Trigger5Seq1");
            this.check428Trigger5Seq1.Name = "check428Trigger5Seq1";
            this.check428Trigger5Seq1.UseVisualStyleBackColor = true;
            this.check428Trigger5Seq1.Click += new System.EventHandler(this.checkTrigger_Click);
            // 
            // check428Trigger4Seq1
            // 
            resources.ApplyResources(this.check428Trigger4Seq1, "check428Trigger4Seq1");
            this.check428Trigger4Seq1.Name = "check428Trigger4Seq1";
            this.check428Trigger4Seq1.UseVisualStyleBackColor = true;
            this.check428Trigger4Seq1.Click += new System.EventHandler(this.checkTrigger_Click);
            // 
            // check428Trigger3Seq1
            // 
            resources.ApplyResources(this.check428Trigger3Seq1, "check428Trigger3Seq1");
            this.check428Trigger3Seq1.Name = "check428Trigger3Seq1";
            this.check428Trigger3Seq1.UseVisualStyleBackColor = true;
            this.check428Trigger3Seq1.Click += new System.EventHandler(this.checkTrigger_Click);
            // 
            // check428Trigger2Seq1
            // 
            resources.ApplyResources(this.check428Trigger2Seq1, "check428Trigger2Seq1");
            this.check428Trigger2Seq1.Name = "check428Trigger2Seq1";
            this.check428Trigger2Seq1.UseVisualStyleBackColor = true;
            this.check428Trigger2Seq1.Click += new System.EventHandler(this.checkTrigger_Click);
            // 
            // check428Trigger1Seq1
            // 
            resources.ApplyResources(this.check428Trigger1Seq1, "check428Trigger1Seq1");
            this.check428Trigger1Seq1.Name = "check428Trigger1Seq1";
            this.check428Trigger1Seq1.UseVisualStyleBackColor = true;
            this.check428Trigger1Seq1.Click += new System.EventHandler(this.checkTrigger_Click);
            // 
            // Panel427Seq1
            // 
            this.panel427Seq1.BackColor = System.Drawing.Color.Transparent;
            this.panel427Seq1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panel427Seq1.Controls.Add(this.panel427Unbalance);
            this.panel427Seq1.Controls.Add(this.panel427SeqLeft);
            resources.ApplyResources(this.panel427Seq1, "panel427Seq1");
            this.panel427Seq1.Name = "panel427Seq1";
            // 
            // panel427Unbalance
            // 
            this.panel427Unbalance.Controls.Add(this.label427RefEndPhase);
            this.panel427Unbalance.Controls.Add(this.label427RefStartPhase);
            this.panel427Unbalance.Controls.Add(this.group427RefPhase);
            this.panel427Unbalance.Controls.Add(this.combo427RefStartPhase);
            this.panel427Unbalance.Controls.Add(this.combo427RefEndPhase);
            this.panel427Unbalance.Controls.Add(this.combo427UaUbDeg);
            this.panel427Unbalance.Controls.Add(this.label427AngleAb);
            this.panel427Unbalance.Controls.Add(this.label427RefStartPhaseDeg);
            this.panel427Unbalance.Controls.Add(this.label427UaUbDeg2);
            this.panel427Unbalance.Controls.Add(this.combo427Interval1);
            this.panel427Unbalance.Controls.Add(this.combo427UaUcDeg);
            this.panel427Unbalance.Controls.Add(this.label427Interval2);
            this.panel427Unbalance.Controls.Add(this.label427AngleAc);
            this.panel427Unbalance.Controls.Add(this.label427RefEndPhaseDeg);
            this.panel427Unbalance.Controls.Add(this.label427UaUcDeg2);
            this.panel427Unbalance.Controls.Add(this.combo427Duration1);
            this.panel427Unbalance.Controls.Add(this.label427Duration2);
            this.panel427Unbalance.Controls.Add(this.combo427Uc);
            this.panel427Unbalance.Controls.Add(this.label427Uc2);
            this.panel427Unbalance.Controls.Add(this.label427Interval1);
            this.panel427Unbalance.Controls.Add(this.combo427Ub);
            this.panel427Unbalance.Controls.Add(this.label427Duration1);
            this.panel427Unbalance.Controls.Add(this.label427Ub2);
            this.panel427Unbalance.Controls.Add(this.label427Uc1);
            this.panel427Unbalance.Controls.Add(this.combo427Ua);
            this.panel427Unbalance.Controls.Add(this.label427Ub1);
            this.panel427Unbalance.Controls.Add(this.label427Ua2);
            this.panel427Unbalance.Controls.Add(this.label427Ua1);
            this.panel427Unbalance.Controls.Add(this.picture427Unbalance);
            resources.ApplyResources(this.panel427Unbalance, "panel427Unbalance");
            this.panel427Unbalance.Name = "panel427Unbalance";
            // 
            // label427RefEndPhase
            // 
            resources.ApplyResources(this.label427RefEndPhase, "label427RefEndPhase");
            this.label427RefEndPhase.Name = "label427RefEndPhase";
            // 
            // label427RefStartPhase
            // 
            resources.ApplyResources(this.label427RefStartPhase, "label427RefStartPhase");
            this.label427RefStartPhase.Name = "label427RefStartPhase";
            // 
            // group427RefPhase
            // 
            this.group427RefPhase.Controls.Add(this.radio427RefPhaseUc);
            this.group427RefPhase.Controls.Add(this.radio427RefPhaseUb);
            this.group427RefPhase.Controls.Add(this.radio427RefPhaseUa);
            resources.ApplyResources(this.group427RefPhase, "group427RefPhase");
            this.group427RefPhase.Name = "group427RefPhase";
            this.group427RefPhase.TabStop = false;
            // 
            // radio427RefPhaseUc
            // 
            resources.ApplyResources(this.radio427RefPhaseUc, "radio427RefPhaseUc");
            this.radio427RefPhaseUc.Name = "radio427RefPhaseUc";
            this.radio427RefPhaseUc.UseVisualStyleBackColor = true;
            this.radio427RefPhaseUc.Click += new System.EventHandler(this.radio427_Click);
            // 
            // radio427RefPhaseUb
            // 
            resources.ApplyResources(this.radio427RefPhaseUb, "radio427RefPhaseUb");
            this.radio427RefPhaseUb.Name = "radio427RefPhaseUb";
            this.radio427RefPhaseUb.UseVisualStyleBackColor = true;
            this.radio427RefPhaseUb.Click += new System.EventHandler(this.radio427_Click);
            // 
            // radio427RefPhaseUa
            // 
            resources.ApplyResources(this.radio427RefPhaseUa, "radio427RefPhaseUa");
            this.radio427RefPhaseUa.Checked = true;
            this.radio427RefPhaseUa.Name = "radio427RefPhaseUa";
            this.radio427RefPhaseUa.TabStop = true;
            this.radio427RefPhaseUa.UseVisualStyleBackColor = true;
            this.radio427RefPhaseUa.Click += new System.EventHandler(this.radio427_Click);
            // 
            // combo427RefStartPhase
            // 
            this.combo427RefStartPhase.FormattingEnabled = true;
            resources.ApplyResources(this.combo427RefStartPhase, "combo427RefStartPhase");
            this.combo427RefStartPhase.Name = "combo427RefStartPhase";
            // 
            // combo427RefEndPhase
            // 
            this.combo427RefEndPhase.FormattingEnabled = true;
            resources.ApplyResources(this.combo427RefEndPhase, "combo427RefEndPhase");
            this.combo427RefEndPhase.Name = "combo427RefEndPhase";
            // 
            // combo427UaUbDeg
            // 
            this.combo427UaUbDeg.FormattingEnabled = true;
            resources.ApplyResources(this.combo427UaUbDeg, "combo427UaUbDeg");
            this.combo427UaUbDeg.Name = "combo427UaUbDeg";
            // 
            // label427AngleAb
            // 
            resources.ApplyResources(this.label427AngleAb, "label427AngleAb");
            this.label427AngleAb.Name = "label427AngleAb";
            // 
            // label427RefStartPhaseDeg
            // 
            resources.ApplyResources(this.label427RefStartPhaseDeg, "label427RefStartPhaseDeg");
            this.label427RefStartPhaseDeg.Name = "label427RefStartPhaseDeg";
            // 
            // label427UaUbDeg2
            // 
            resources.ApplyResources(this.label427UaUbDeg2, "label427UaUbDeg2");
            this.label427UaUbDeg2.Name = "label427UaUbDeg2";
            // 
            // combo427Interval1
            // 
            this.combo427Interval1.FormattingEnabled = true;
            resources.ApplyResources(this.combo427Interval1, "combo427Interval1");
            this.combo427Interval1.Name = "combo427Interval1";
            // 
            // combo427UaUcDeg
            // 
            this.combo427UaUcDeg.FormattingEnabled = true;
            resources.ApplyResources(this.combo427UaUcDeg, "combo427UaUcDeg");
            this.combo427UaUcDeg.Name = "combo427UaUcDeg";
            // 
            // label427Interval2
            // 
            resources.ApplyResources(this.label427Interval2, "label427Interval2");
            this.label427Interval2.Name = "label427Interval2";
            // 
            // label427AngleAc
            // 
            resources.ApplyResources(this.label427AngleAc, "label427AngleAc");
            this.label427AngleAc.Name = "label427AngleAc";
            // 
            // label427RefEndPhaseDeg
            // 
            resources.ApplyResources(this.label427RefEndPhaseDeg, "label427RefEndPhaseDeg");
            this.label427RefEndPhaseDeg.Name = "label427RefEndPhaseDeg";
            // 
            // label427UaUcDeg2
            // 
            resources.ApplyResources(this.label427UaUcDeg2, "label427UaUcDeg2");
            this.label427UaUcDeg2.Name = "label427UaUcDeg2";
            // 
            // combo427Duration1
            // 
            this.combo427Duration1.FormattingEnabled = true;
            resources.ApplyResources(this.combo427Duration1, "combo427Duration1");
            this.combo427Duration1.Name = "combo427Duration1";
            // 
            // label427Duration2
            // 
            resources.ApplyResources(this.label427Duration2, "label427Duration2");
            this.label427Duration2.Name = "label427Duration2";
        }
        #endregion
    }
}
