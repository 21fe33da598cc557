using System;



namespace Talvabex {
    /// <summary>
    /// Summary description for FormMain.
    /// </summary>

    partial class FormMain

    {

        void InitializeComponentPart3()

        {

            System.ComponentModel.ComponentResourceManager resources =
                new System.ComponentModel.ComponentResourceManager( typeof( FormMain ) );


            dataGridViewTextBoxColumn22.DefaultCellStyle.Font =
                new System.Drawing.Font( "Verdana", 9F,
                 System.Drawing.FontStyle.Regular,
                 System.Drawing.GraphicsUnit.Point, (System.Byte) 0 );


            dataGridViewTextBoxColumn22.FlatStyle =
                System.Windows.Forms.FlatStyle.Flat;


            resources.ApplyResources( dataGridViewTextBoxColumn22, "dataGridViewTextBoxColumn22" );


            dataGridViewTextBoxColumn22.Name = "dataGridViewTextBoxColumn22";


            dataGridViewTextBoxColumn22.Resizable =
                System.Windows.Forms.DataGridViewTriState.True;

            //
            // picture413MeisterCurve
            //
            picture413MeisterCurve.BackColor =
                System.Drawing.Color.Gold;


            resources.ApplyResources( picture413MeisterCurve, "picture413MeisterCurve" );


            picture413MeisterCurve.Name = "picture413MeisterCurve";


            picture413MeisterCurve.TabStop = false;


            picture413MeisterCurve.Paint +=
                new System.Windows.Forms.PaintEventHandler(
                    picture413_MeisterCurve_Paint );


            panel413Swing.Controls.Add( dataGrid413Swing );


            panel413Swing.Controls.Add( combo413SwingDuration );


            panel413Swing.Controls.Add( label413SwingHmsDuration );


            panel413Swing.Controls.Add( label413SwingDuration );


            panel413Swing.Controls.Add( combo413SwingInterval );


            panel413Swing.Controls.Add( label413SwingHmsInterval );


            panel413Swing.Controls.Add( label413SwingInterval );


            panel413Swing.Controls.Add( picture413Swing );


            resources.ApplyResources( panel413Swing, "panel413Swing" );


            panel413Swing.Name = "panel413Swing";

            //
            // dataGrid413Swing
            //
            dataGrid413Swing.BackgroundColor =
                System.Drawing.Color.White;


            dataGrid413Swing.BorderStyle =
                System.Windows.Forms.BorderStyle.None;


            dataGrid413Swing.ColumnHeadersBorderStyle =
                System.Windows.Forms.DataGridViewHeaderBorderStyle.None;


            dataGrid413Swing.ColumnHeadersHeightSizeMode =
                System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;


            dataGrid413Swing.Columns.AddRange( new System.Windows.Forms.DataGridViewColumn[] {
            this.Column23,
            this.Column14,
            this.Column15} );


            dataGrid413Swing.EditMode =
                System.Windows.Forms.DataGridViewEditMode.EditOnEnter;


            resources.ApplyResources( dataGrid413Swing, "dataGrid413Swing" );


            dataGrid413Swing.Name = "dataGrid413Swing";


            dataGrid413Swing.RowHeadersVisible = false;


            dataGrid413Swing.RowTemplate.Height = 21;


            dataGrid413Swing.Enter += new System.EventHandler( dataGrid413_Enter );


            dataGrid413Swing.RowPrePaint +=
                new System.Windows.Forms.DataGridViewRowPrePaintEventHandler(
                    dataGrid413_RowPrePaint );


            dataGrid413Swing.Leave += new System.EventHandler( dataGrid_Leave );


            dataGrid413Swing.CellClick +=
                new System.Windows.Forms.DataGridViewCellEventHandler( dataGrid413_CellClick );


            dataGrid413Swing.CurrentCellChanged += new System.EventHandler( dataGrid413_CurrentCellChanged );


            dataGrid413Swing.Paint +=
                new System.Windows.Forms.PaintEventHandler( dataGrid413_Paint );

            // 
            // Column23
            // 
            this.Column23.DefaultCellStyle.BackColor = System.Drawing.SystemColors.ButtonFace;
            this.Column23.DefaultCellStyle.Font = new System.Drawing.Font( "Verdana", 9F,
                System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ( (byte) ( 0 ) ) );
            this.Column23.DefaultCellStyle.ForeColor = System.Drawing.Color.Black;
            this.Column23.DefaultCellStyle.SelectionBackColor = System.Drawing.SystemColors.ButtonFace;
            this.Column23.DefaultCellStyle.SelectionForeColor = System.Drawing.Color.Black;
            resources.ApplyResources( this.Column23, "Column23" );
            this.Column23.Name = "Column23";
            this.Column23.ReadOnly = true;
            this.Column23.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;


            Column14.DefaultCellStyle.Font =
                new System.Drawing.Font( "Verdana", 9F,
                 System.Drawing.FontStyle.Regular,
                 System.Drawing.GraphicsUnit.Point, (System.Byte) 0 );


            Column14.DefaultCellStyle.Format = "N1";


            Column14.DisplayStyle =
                System.Windows.Forms.DataGridViewComboBoxDisplayStyle.ComboBox;


            Column14.FlatStyle =
                System.Windows.Forms.FlatStyle.Flat;


            resources.ApplyResources( Column14, "Column14" );


            Column14.Name = "Column14";


            Column14.Resizable =
                System.Windows.Forms.DataGridViewTriState.True;


            Column15.DefaultCellStyle.Font =
                new System.Drawing.Font( "Verdana", 9F,
                 System.Drawing.FontStyle.Regular,
                 System.Drawing.GraphicsUnit.Point, (System.Byte) 0 );


            Column15.DisplayStyle =
                System.Windows.Forms.DataGridViewComboBoxDisplayStyle.ComboBox;


            Column15.FlatStyle =
                System.Windows.Forms.FlatStyle.Flat;


            resources.ApplyResources( Column15, "Column15" );


            Column15.Name = "Column15";


            Column15.Resizable =
                System.Windows.Forms.DataGridViewTriState.True;

            //
            // combo413SwingDuration
            //
            combo413SwingDuration.FormattingEnabled = true;


            resources.ApplyResources( combo413SwingDuration, "combo413SwingDuration" );


            combo413SwingDuration.Name = "combo413SwingDuration";

            //
            // label413SwingHmsDuration
            //
            resources.ApplyResources( label413SwingHmsDuration, "label413SwingHmsDuration" );


            label413SwingHmsDuration.Name = "label413SwingHmsDuration";

            //
            // label413SwingDuration
            //
            resources.ApplyResources( label413SwingDuration, "label413SwingDuration" );


            label413SwingDuration.Name = "label413SwingDuration";

            //
            // combo413SwingInterval
            //
            combo413SwingInterval.FormattingEnabled = true;


            resources.ApplyResources( combo413SwingInterval, "combo413SwingInterval" );


            combo413SwingInterval.Name = "combo413SwingInterval";

            //
            // label413SwingHmsInterval
            //
            resources.ApplyResources( label413SwingHmsInterval, "label413SwingHmsInterval" );


            label413SwingHmsInterval.Name = "label413SwingHmsInterval";

            //
            // label413SwingInterval
            //
            resources.ApplyResources( label413SwingInterval, "label413SwingInterval" );


            label413SwingInterval.Name = "label413SwingInterval";

            //
            // picture413Swing
            //
            picture413Swing.BackColor =
                System.Drawing.Color.Gold;


            resources.ApplyResources( picture413Swing, "picture413Swing" );


            picture413Swing.Name = "picture413Swing";


            picture413Swing.TabStop = false;


            picture413Swing.Paint +=
                new System.Windows.Forms.PaintEventHandler( picture413_Swing_Paint );


            panel413Sweep.Controls.Add( dataGrid413Sweep );


            panel413Sweep.Controls.Add( label413Sweep2 );


            panel413Sweep.Controls.Add( picture413Sweep );


            resources.ApplyResources( panel413Sweep, "panel413Sweep" );


            panel413Sweep.Name = "panel413Sweep";


            dataGrid413Sweep.BackgroundColor =
                System.Drawing.Color.White;


            dataGrid413Sweep.BorderStyle =
                System.Windows.Forms.BorderStyle.Fixed3D;


            dataGrid413Sweep.ColumnHeadersBorderStyle =
                System.Windows.Forms.DataGridViewHeaderBorderStyle.None;


            dataGrid413Sweep.ColumnHeadersHeightSizeMode =
                System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;


            dataGrid413Sweep.Columns.AddRange( new System.Windows.Forms.DataGridViewColumn[] {
            this.Column16,
            this.Column17,
            this.Column18,
            this.Column19,
            this.Column20} );


            dataGrid413Sweep.EditMode =
                System.Windows.Forms.DataGridViewEditMode.EditOnEnter;


            resources.ApplyResources( dataGrid413Sweep, "dataGrid413Sweep" );


            dataGrid413Sweep.Name = "dataGrid413Sweep";


            dataGrid413Sweep.RowHeadersVisible = false;


            dataGrid413Sweep.RowTemplate.Height = 21;


            dataGrid413Sweep.Enter += new System.EventHandler( dataGrid413_Enter );


            dataGrid413Sweep.RowPrePaint +=
                new System.Windows.Forms.DataGridViewRowPrePaintEventHandler(
                    dataGrid413_RowPrePaint );


            dataGrid413Sweep.Leave += new System.EventHandler( dataGrid_Leave );


            dataGrid413Sweep.CellClick +=
                new System.Windows.Forms.DataGridViewCellEventHandler( dataGrid413_CellClick );


            dataGrid413Sweep.CurrentCellChanged += new System.EventHandler( dataGrid413_CurrentCellChanged );


            dataGrid413Sweep.Paint +=
                new System.Windows.Forms.PaintEventHandler( dataGrid413_Paint );

            // 
            // Column16
            // 
            this.Column16.DefaultCellStyle.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            this.Column16.DefaultCellStyle.BackColor = System.Drawing.SystemColors.ButtonFace;
            this.Column16.DefaultCellStyle.ForeColor = System.Drawing.Color.Black;
            this.Column16.DefaultCellStyle.NullValue = false;
            this.Column16.DefaultCellStyle.SelectionBackColor = System.Drawing.SystemColors.ButtonFace;
            this.Column16.DefaultCellStyle.SelectionForeColor = System.Drawing.Color.Black;
            this.Column16.FalseValue = "0";
            resources.ApplyResources( this.Column16, "Column16" );
            this.Column16.Name = "Column16";
            this.Column16.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.Column16.TrueValue = "1";
            // 
            // Column17
            // 
            this.Column17.DefaultCellStyle.BackColor = System.Drawing.SystemColors.ButtonFace;
            this.Column17.DefaultCellStyle.Font = new System.Drawing.Font( "Verdana", 9F,
                System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ( (byte) ( 0 ) ) );
            this.Column17.DefaultCellStyle.ForeColor = System.Drawing.Color.Black;
            this.Column17.DefaultCellStyle.SelectionBackColor = System.Drawing.SystemColors.ButtonFace;
            this.Column17.DefaultCellStyle.SelectionForeColor = System.Drawing.Color.Black;
            resources.ApplyResources( this.Column17, "Column17" );
            this.Column17.Name = "Column17";
            this.Column17.ReadOnly = true;
            this.Column17.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;


            Column18.DefaultCellStyle.Font =
                new System.Drawing.Font( "Verdana", 9F,
                 System.Drawing.FontStyle.Regular,
                 System.Drawing.GraphicsUnit.Point, (System.Byte) 0 );


            Column18.DefaultCellStyle.Format = "N1";


            Column18.FlatStyle =
                System.Windows.Forms.FlatStyle.Flat;


            resources.ApplyResources( Column18, "Column18" );


            Column18.Name = "Column18";


            Column18.Resizable =
                System.Windows.Forms.DataGridViewTriState.True;


            Column19.DefaultCellStyle.Font =
                new System.Drawing.Font( "Verdana", 9F,
                 System.Drawing.FontStyle.Regular,
                 System.Drawing.GraphicsUnit.Point, (System.Byte) 0 );


            Column19.DefaultCellStyle.Format = "N1";


            Column19.FlatStyle =
                System.Windows.Forms.FlatStyle.Flat;


            resources.ApplyResources( Column19, "Column19" );


            Column19.Name = "Column19";


            Column19.Resizable =
                System.Windows.Forms.DataGridViewTriState.True;


            Column20.DefaultCellStyle.Font =
                new System.Drawing.Font( "Verdana", 9F,
                 System.Drawing.FontStyle.Regular,
                 System.Drawing.GraphicsUnit.Point, (System.Byte) 0 );


            Column20.FlatStyle =
                System.Windows.Forms.FlatStyle.Flat;


            resources.ApplyResources( Column20, "Column20" );


            Column20.Name = "Column20";


            Column20.Resizable =
                System.Windows.Forms.DataGridViewTriState.True;

            //
            // label413Sweep2
            //
            resources.ApplyResources( label413Sweep2, "label413Sweep2" );


            label413Sweep2.ForeColor =
                System.Drawing.Color.FromArgb( ( (System.Byte) ( 0 ) ),
                 ( (System.Byte) ( 70 ) ), ( (System.Byte) ( 213 ) ) );


            label413Sweep2.Name = "label413Sweep2";

            //
            // picture413Sweep
            //
            picture413Sweep.BackColor =
                System.Drawing.Color.Gold;


            resources.ApplyResources( picture413Sweep, "picture413Sweep" );


            picture413Sweep.Name = "picture413Sweep";


            picture413Sweep.TabStop = false;


            picture413Sweep.Paint +=
                new System.Windows.Forms.PaintEventHandler(
                    picture413_Sweep_Paint );


            panel413OddNonMultiple.Controls.Add( dataGrid413OddNonMultiple );


            panel413OddNonMultiple.Controls.Add( picture413OddNonMultiple );


            resources.ApplyResources( panel413OddNonMultiple, "panel413OddNonMultiple" );


            panel413OddNonMultiple.Name = "panel413OddNonMultiple";


            dataGrid413OddNonMultiple.BackgroundColor =
                System.Drawing.Color.White;


            dataGrid413OddNonMultiple.BorderStyle =
                System.Windows.Forms.BorderStyle.Fixed3D;


            dataGrid413OddNonMultiple.ColumnHeadersHeightSizeMode =
                System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;


            dataGrid413OddNonMultiple.Columns.AddRange( new System.Windows.Forms.DataGridViewColumn[] {
            this.dataGridViewCheckBoxColumn1,
            this.dataGridViewTextBoxColumn1,
            this.dataGridViewTextBoxColumn2,
            this.dataGridViewTextBoxColumn3,
            this.dataGridViewTextBoxColumn4,
            this.Column21} );


            dataGrid413OddNonMultiple.EditMode =
                System.Windows.Forms.DataGridViewEditMode.EditOnEnter;


            resources.ApplyResources( dataGrid413OddNonMultiple, "dataGrid413OddNonMultiple" );


            dataGrid413OddNonMultiple.Name = "dataGrid413OddNonMultiple";


            dataGrid413OddNonMultiple.RowHeadersVisible = false;


            dataGrid413OddNonMultiple.RowTemplate.Height = 21;


            dataGrid413OddNonMultiple.Enter += new System.EventHandler( dataGrid413_Enter );


            dataGrid413OddNonMultiple.RowPrePaint +=
                new System.Windows.Forms.DataGridViewRowPrePaintEventHandler(
                    dataGrid413_RowPrePaint );


            dataGrid413OddNonMultiple.Leave += new System.EventHandler( dataGrid_Leave );


            dataGrid413OddNonMultiple.CellClick +=
                new System.Windows.Forms.DataGridViewCellEventHandler( dataGrid413_CellClick );


            dataGrid413OddNonMultiple.CurrentCellChanged += new System.EventHandler( dataGrid413_CurrentCellChanged );


            dataGrid413OddNonMultiple.Paint +=
                new System.Windows.Forms.PaintEventHandler( dataGrid413_Paint );

            // 
            // dataGridViewCheckBoxColumn1
            // 
            this.dataGridViewCheckBoxColumn1.DefaultCellStyle.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            this.dataGridViewCheckBoxColumn1.DefaultCellStyle.BackColor = System.Drawing.SystemColors.ButtonFace;
            this.dataGridViewCheckBoxColumn1.DefaultCellStyle.NullValue = false;
            this.dataGridViewCheckBoxColumn1.DefaultCellStyle.SelectionBackColor = System.Drawing.SystemColors.ButtonFace;
            this.dataGridViewCheckBoxColumn1.FalseValue = "0";
            resources.ApplyResources( this.dataGridViewCheckBoxColumn1, "dataGridViewCheckBoxColumn1" );
            this.dataGridViewCheckBoxColumn1.Name = "dataGridViewCheckBoxColumn1";
            this.dataGridViewCheckBoxColumn1.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.dataGridViewCheckBoxColumn1.TrueValue = "1";
            // 
            // dataGridViewTextBoxColumn1
            // 
            this.dataGridViewTextBoxColumn1.DefaultCellStyle.BackColor = System.Drawing.SystemColors.ButtonFace;
            this.dataGridViewTextBoxColumn1.DefaultCellStyle.Font = new System.Drawing.Font( "Verdana", 9F,
                System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ( (byte) ( 0 ) ) );
            this.dataGridViewTextBoxColumn1.DefaultCellStyle.ForeColor = System.Drawing.Color.Black;
            this.dataGridViewTextBoxColumn1.DefaultCellStyle.SelectionBackColor = System.Drawing.SystemColors.ButtonFace;
            this.dataGridViewTextBoxColumn1.DefaultCellStyle.SelectionForeColor = System.Drawing.Color.Black;
            resources.ApplyResources( this.dataGridViewTextBoxColumn1, "dataGridViewTextBoxColumn1" );
            this.dataGridViewTextBoxColumn1.Name = "dataGridViewTextBoxColumn1";
            this.dataGridViewTextBoxColumn1.ReadOnly = true;
            this.dataGridViewTextBoxColumn1.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;


            dataGridViewTextBoxColumn2.DefaultCellStyle.Font =
                new System.Drawing.Font( "Verdana", 9F,
                 System.Drawing.FontStyle.Regular,
                 System.Drawing.GraphicsUnit.Point, (System.Byte) 0 );


            dataGridViewTextBoxColumn2.DefaultCellStyle.Format = "N1";


            dataGridViewTextBoxColumn2.FlatStyle =
                System.Windows.Forms.FlatStyle.Flat;


            resources.ApplyResources( dataGridViewTextBoxColumn2, "dataGridViewTextBoxColumn2" );


            dataGridViewTextBoxColumn2.Name = "dataGridViewTextBoxColumn2";


            dataGridViewTextBoxColumn2.Resizable =
                System.Windows.Forms.DataGridViewTriState.True;


            dataGridViewTextBoxColumn3.DefaultCellStyle.Font =
                new System.Drawing.Font( "Verdana", 9F,
                 System.Drawing.FontStyle.Regular,
                 System.Drawing.GraphicsUnit.Point, (System.Byte) 0 );


            dataGridViewTextBoxColumn3.DefaultCellStyle.Format = "N0";


            dataGridViewTextBoxColumn3.FlatStyle =
                System.Windows.Forms.FlatStyle.Flat;


            resources.ApplyResources( dataGridViewTextBoxColumn3, "dataGridViewTextBoxColumn3" );


            dataGridViewTextBoxColumn3.Name = "dataGridViewTextBoxColumn3";


            dataGridViewTextBoxColumn3.Resizable =
                System.Windows.Forms.DataGridViewTriState.True;


            dataGridViewTextBoxColumn4.DefaultCellStyle.Font =
                new System.Drawing.Font( "Verdana", 9F,
                 System.Drawing.FontStyle.Regular,
                 System.Drawing.GraphicsUnit.Point, (System.Byte) 0 );


            dataGridViewTextBoxColumn4.DefaultCellStyle.Format = "N1";


            dataGridViewTextBoxColumn4.FlatStyle =
                System.Windows.Forms.FlatStyle.Flat;


            resources.ApplyResources( dataGridViewTextBoxColumn4, "dataGridViewTextBoxColumn4" );


            dataGridViewTextBoxColumn4.Name = "dataGridViewTextBoxColumn4";


            dataGridViewTextBoxColumn4.Resizable =
                System.Windows.Forms.DataGridViewTriState.True;


            Column21.DefaultCellStyle.Font =
                new System.Drawing.Font( "Verdana", 9F,
                 System.Drawing.FontStyle.Regular,
                 System.Drawing.GraphicsUnit.Point, (System.Byte) 0 );


            Column21.DefaultCellStyle.Format = "N1";


            Column21.FlatStyle =
                System.Windows.Forms.FlatStyle.Flat;


            resources.ApplyResources( Column21, "Column21" );


            Column21.Name = "Column21";


            Column21.Resizable =
                System.Windows.Forms.DataGridViewTriState.True;

            //
            // picture413OddNonMultiple
            //
            picture413OddNonMultiple.BackColor =
                System.Drawing.Color.Gold;


            resources.ApplyResources( picture413OddNonMultiple, "picture413OddNonMultiple" );


            picture413OddNonMultiple.Name = "picture413OddNonMultiple";


            picture413OddNonMultiple.TabStop = false;


            picture413OddNonMultiple.Paint +=
                new System.Windows.Forms.PaintEventHandler(
                    picture413_OddNonMultiple_Paint );


            panel413EvenHarmonics.Controls.Add( dataGrid413EvenHarmonics );


            panel413EvenHarmonics.Controls.Add( picture413EvenHarmonics );


            resources.ApplyResources( panel413EvenHarmonics, "panel413EvenHarmonics" );


            panel413EvenHarmonics.Name = "panel413EvenHarmonics";


            dataGrid413EvenHarmonics.BackgroundColor =
                System.Drawing.Color.White;


            dataGrid413EvenHarmonics.BorderStyle =
                System.Windows.Forms.BorderStyle.Fixed3D;


            dataGrid413EvenHarmonics.ColumnHeadersHeightSizeMode =
                System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;


            dataGrid413EvenHarmonics.Columns.AddRange( new System.Windows.Forms.DataGridViewColumn[] {
            this.dataGridViewCheckBoxColumn3,
            this.dataGridViewTextBoxColumn10,
            this.dataGridViewTextBoxColumn11,
            this.dataGridViewTextBoxColumn12,
            this.dataGridViewTextBoxColumn13,
            this.dataGridViewTextBoxColumn14} );


            dataGrid413EvenHarmonics.EditMode =
                System.Windows.Forms.DataGridViewEditMode.EditOnEnter;


            resources.ApplyResources( dataGrid413EvenHarmonics, "dataGrid413EvenHarmonics" );


            dataGrid413EvenHarmonics.Name = "dataGrid413EvenHarmonics";


            dataGrid413EvenHarmonics.RowHeadersVisible = false;


            dataGrid413EvenHarmonics.RowTemplate.Height = 21;


            dataGrid413EvenHarmonics.Enter += new System.EventHandler( dataGrid413_Enter );


            dataGrid413EvenHarmonics.RowPrePaint +=
                new System.Windows.Forms.DataGridViewRowPrePaintEventHandler(
                    dataGrid413_RowPrePaint );


            dataGrid413EvenHarmonics.Leave += new System.EventHandler( dataGrid_Leave );


            dataGrid413EvenHarmonics.CellClick +=
                new System.Windows.Forms.DataGridViewCellEventHandler( dataGrid413_CellClick );


            dataGrid413EvenHarmonics.CurrentCellChanged += new System.EventHandler( dataGrid413_CurrentCellChanged );


            dataGrid413EvenHarmonics.Paint +=
                new System.Windows.Forms.PaintEventHandler( dataGrid413_Paint );

            // 
            // dataGridViewCheckBoxColumn3
            // 
            this.dataGridViewCheckBoxColumn3.DefaultCellStyle.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            this.dataGridViewCheckBoxColumn3.DefaultCellStyle.BackColor = System.Drawing.SystemColors.ButtonFace;
            this.dataGridViewCheckBoxColumn3.DefaultCellStyle.NullValue = false;
            this.dataGridViewCheckBoxColumn3.DefaultCellStyle.SelectionBackColor = System.Drawing.SystemColors.ButtonFace;
            this.dataGridViewCheckBoxColumn3.FalseValue = "0";
            resources.ApplyResources( this.dataGridViewCheckBoxColumn3, "dataGridViewCheckBoxColumn3" );
            this.dataGridViewCheckBoxColumn3.Name = "dataGridViewCheckBoxColumn3";
            this.dataGridViewCheckBoxColumn3.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.dataGridViewCheckBoxColumn3.TrueValue = "1";
            // 
            // dataGridViewTextBoxColumn10
            // 
            this.dataGridViewTextBoxColumn10.DefaultCellStyle.Font = new System.Drawing.Font( "Verdana", 9F,
                System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ( (byte) ( 0 ) ) );
            this.dataGridViewTextBoxColumn10.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            resources.ApplyResources( this.dataGridViewTextBoxColumn10, "dataGridViewTextBoxColumn10" );
            this.dataGridViewTextBoxColumn10.Name = "dataGridViewTextBoxColumn10";
            this.dataGridViewTextBoxColumn10.Resizable = System.Windows.Forms.DataGridViewTriState.True;


            dataGridViewTextBoxColumn11.DefaultCellStyle.Font =
                new System.Drawing.Font( "Verdana", 9F,
                 System.Drawing.FontStyle.Regular,
                 System.Drawing.GraphicsUnit.Point, (System.Byte) 0 );


            dataGridViewTextBoxColumn11.DefaultCellStyle.Format = "N1";


            dataGridViewTextBoxColumn11.FlatStyle =
                System.Windows.Forms.FlatStyle.Flat;


            resources.ApplyResources( dataGridViewTextBoxColumn11, "dataGridViewTextBoxColumn11" );


            dataGridViewTextBoxColumn11.Name = "dataGridViewTextBoxColumn11";


            dataGridViewTextBoxColumn11.Resizable =
                System.Windows.Forms.DataGridViewTriState.True;


            dataGridViewTextBoxColumn12.DefaultCellStyle.Font =
                new System.Drawing.Font( "Verdana", 9F,
                 System.Drawing.FontStyle.Regular,
                 System.Drawing.GraphicsUnit.Point, (System.Byte) 0 );


            dataGridViewTextBoxColumn12.DefaultCellStyle.Format = "N0";


            dataGridViewTextBoxColumn12.FlatStyle =
                System.Windows.Forms.FlatStyle.Flat;


            resources.ApplyResources( dataGridViewTextBoxColumn12, "dataGridViewTextBoxColumn12" );


            dataGridViewTextBoxColumn12.Name = "dataGridViewTextBoxColumn12";


            dataGridViewTextBoxColumn12.Resizable =
                System.Windows.Forms.DataGridViewTriState.True;


            dataGridViewTextBoxColumn13.DefaultCellStyle.Font =
                new System.Drawing.Font( "Verdana", 9F,
                 System.Drawing.FontStyle.Regular,
                 System.Drawing.GraphicsUnit.Point, (System.Byte) 0 );


            dataGridViewTextBoxColumn13.DefaultCellStyle.Format = "N1";


            dataGridViewTextBoxColumn13.FlatStyle =
                System.Windows.Forms.FlatStyle.Flat;


            resources.ApplyResources( dataGridViewTextBoxColumn13, "dataGridViewTextBoxColumn13" );


            dataGridViewTextBoxColumn13.Name = "dataGridViewTextBoxColumn13";


            dataGridViewTextBoxColumn13.Resizable =
                System.Windows.Forms.DataGridViewTriState.True;


            dataGridViewTextBoxColumn14.DefaultCellStyle.Font =
                new System.Drawing.Font( "Verdana", 9F,
                 System.Drawing.FontStyle.Regular,
                 System.Drawing.GraphicsUnit.Point, (System.Byte) 0 );


            dataGridViewTextBoxColumn14.DefaultCellStyle.Format = "N1";


            dataGridViewTextBoxColumn14.FlatStyle =
                System.Windows.Forms.FlatStyle.Flat;


            resources.ApplyResources( dataGridViewTextBoxColumn14, "dataGridViewTextBoxColumn14" );


            dataGridViewTextBoxColumn14.Name = "dataGridViewTextBoxColumn14";


            dataGridViewTextBoxColumn14.Resizable =
                System.Windows.Forms.DataGridViewTriState.True;

            //
            // picture413EvenHarmonics
            //
            picture413EvenHarmonics.BackColor =
                System.Drawing.Color.Gold;


            resources.ApplyResources( picture413EvenHarmonics, "picture413EvenHarmonics" );


            picture413EvenHarmonics.Name = "picture413EvenHarmonics";


            picture413EvenHarmonics.TabStop = false;


            picture413EvenHarmonics.Paint +=
                new System.Windows.Forms.PaintEventHandler(
                    picture413_EvenHarmonics_Paint );


            panel413InterHarmonics.Controls.Add( label413InterHarmonics2 );


            panel413InterHarmonics.Controls.Add( dataGrid413InterHarm );


            panel413InterHarmonics.Controls.Add( picture413InterHarmonics );


            resources.ApplyResources( panel413InterHarmonics, "panel413InterHarmonics" );


            panel413InterHarmonics.Name = "panel413InterHarmonics";

            //
            // label413InterHarmonics2
            //
            resources.ApplyResources( label413InterHarmonics2, "label413InterHarmonics2" );


            label413InterHarmonics2.ForeColor =
                System.Drawing.Color.FromArgb( ( (System.Byte) ( 0 ) ),
                 ( (System.Byte) ( 70 ) ), ( (System.Byte) ( 213 ) ) );


            label413InterHarmonics2.Name = "label413InterHarmonics2";


            dataGrid413InterHarm.BackgroundColor =
                System.Drawing.Color.White;


            dataGrid413InterHarm.BorderStyle =
                System.Windows.Forms.BorderStyle.Fixed3D;


            dataGrid413InterHarm.ColumnHeadersHeightSizeMode =
                System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;


            dataGrid413InterHarm.Columns.AddRange( new System.Windows.Forms.DataGridViewColumn[] {
            this.dataGridViewCheckBoxColumn4,
            this.dataGridViewTextBoxColumn15,
            this.dataGridViewTextBoxColumn16,
            this.dataGridViewTextBoxColumn17,
            this.dataGridViewTextBoxColumn18,
            this.Column22} );


            dataGrid413InterHarm.EditMode =
                System.Windows.Forms.DataGridViewEditMode.EditOnEnter;


            resources.ApplyResources( dataGrid413InterHarm, "dataGrid413InterHarm" );


            dataGrid413InterHarm.Name = "dataGrid413InterHarm";


            dataGrid413InterHarm.RowHeadersVisible = false;


            dataGrid413InterHarm.RowTemplate.Height = 21;


            dataGrid413InterHarm.Enter += new System.EventHandler( dataGrid413_Enter );


            dataGrid413InterHarm.RowPrePaint +=
                new System.Windows.Forms.DataGridViewRowPrePaintEventHandler(
                    dataGrid413_RowPrePaint );


            dataGrid413InterHarm.Leave += new System.EventHandler( dataGrid_Leave );


            dataGrid413InterHarm.CellClick +=
                new System.Windows.Forms.DataGridViewCellEventHandler( dataGrid413_CellClick );


            dataGrid413InterHarm.CurrentCellChanged += new System.EventHandler( dataGrid413_CurrentCellChanged );


            dataGrid413InterHarm.Paint +=
                new System.Windows.Forms.PaintEventHandler( dataGrid413_Paint );

            // 
            // dataGridViewCheckBoxColumn4
            // 
            this.dataGridViewCheckBoxColumn4.DefaultCellStyle.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            this.dataGridViewCheckBoxColumn4.DefaultCellStyle.BackColor = System.Drawing.SystemColors.ButtonFace;
            this.dataGridViewCheckBoxColumn4.DefaultCellStyle.ForeColor = System.Drawing.Color.Black;
            this.dataGridViewCheckBoxColumn4.DefaultCellStyle.NullValue = false;
            this.dataGridViewCheckBoxColumn4.DefaultCellStyle.SelectionBackColor = System.Drawing.SystemColors.ButtonFace;
            this.dataGridViewCheckBoxColumn4.DefaultCellStyle.SelectionForeColor = System.Drawing.Color.Black;
            this.dataGridViewCheckBoxColumn4.FalseValue = "0";
            resources.ApplyResources( this.dataGridViewCheckBoxColumn4, "dataGridViewCheckBoxColumn4" );
            this.dataGridViewCheckBoxColumn4.Name = "dataGridViewCheckBoxColumn4";
            this.dataGridViewCheckBoxColumn4.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.dataGridViewCheckBoxColumn4.TrueValue = "1";
            // 
            // dataGridViewTextBoxColumn15
            // 
            this.dataGridViewTextBoxColumn15.DefaultCellStyle.BackColor = System.Drawing.SystemColors.ButtonFace;
            this.dataGridViewTextBoxColumn15.DefaultCellStyle.Font = new System.Drawing.Font( "Verdana", 9F,
                System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ( (byte) ( 0 ) ) );
            this.dataGridViewTextBoxColumn15.DefaultCellStyle.ForeColor = System.Drawing.Color.Black;
            this.dataGridViewTextBoxColumn15.DefaultCellStyle.SelectionBackColor = System.Drawing.SystemColors.ButtonFace;
            this.dataGridViewTextBoxColumn15.DefaultCellStyle.SelectionForeColor = System.Drawing.Color.Black;
            resources.ApplyResources( this.dataGridViewTextBoxColumn15, "dataGridViewTextBoxColumn15" );
            this.dataGridViewTextBoxColumn15.Name = "dataGridViewTextBoxColumn15";
            this.dataGridViewTextBoxColumn15.ReadOnly = true;
            this.dataGridViewTextBoxColumn15.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;


            dataGridViewTextBoxColumn16.DefaultCellStyle.Font =
                new System.Drawing.Font( "Verdana", 9F,
                 System.Drawing.FontStyle.Regular,
                 System.Drawing.GraphicsUnit.Point, (System.Byte) 0 );


            dataGridViewTextBoxColumn16.DefaultCellStyle.Format = "N1";


            dataGridViewTextBoxColumn16.FlatStyle =
                System.Windows.Forms.FlatStyle.Flat;


            resources.ApplyResources( dataGridViewTextBoxColumn16, "dataGridViewTextBoxColumn16" );


            dataGridViewTextBoxColumn16.Name = "dataGridViewTextBoxColumn16";


            dataGridViewTextBoxColumn16.Resizable =
                System.Windows.Forms.DataGridViewTriState.True;


            dataGridViewTextBoxColumn17.DefaultCellStyle.Font =
                new System.Drawing.Font( "Verdana", 9F,
                 System.Drawing.FontStyle.Regular,
                 System.Drawing.GraphicsUnit.Point, (System.Byte) 0 );


            dataGridViewTextBoxColumn17.DefaultCellStyle.Format = "N1";


            dataGridViewTextBoxColumn17.FlatStyle =
                System.Windows.Forms.FlatStyle.Flat;


            resources.ApplyResources( dataGridViewTextBoxColumn17, "dataGridViewTextBoxColumn17" );


            dataGridViewTextBoxColumn17.Name = "dataGridViewTextBoxColumn17";


            dataGridViewTextBoxColumn17.Resizable =
                System.Windows.Forms.DataGridViewTriState.True;


            dataGridViewTextBoxColumn18.DefaultCellStyle.Font =
                new System.Drawing.Font( "Verdana", 9F,
                 System.Drawing.FontStyle.Regular,
                 System.Drawing.GraphicsUnit.Point, (System.Byte) 0 );


            dataGridViewTextBoxColumn18.FlatStyle =
                System.Windows.Forms.FlatStyle.Flat;


            resources.ApplyResources( dataGridViewTextBoxColumn18, "dataGridViewTextBoxColumn18" );


            dataGridViewTextBoxColumn18.Name = "dataGridViewTextBoxColumn18";


            dataGridViewTextBoxColumn18.Resizable =
                System.Windows.Forms.DataGridViewTriState.True;

            // 
            // Column22
            // 
            this.Column22.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            resources.ApplyResources( this.Column22, "Column22" );
            this.Column22.Name = "Column22";
            this.Column22.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.Column22.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
            //
            // picture413InterHarmonics
            //
            picture413InterHarmonics.BackColor =
                System.Drawing.Color.Gold;


            resources.ApplyResources( picture413InterHarmonics, "picture413InterHarmonics" );


            picture413InterHarmonics.Name = "picture413InterHarmonics";


            picture413InterHarmonics.TabStop = false;


            picture413InterHarmonics.Paint +=
                new System.Windows.Forms.PaintEventHandler(
                    picture413_InterHarmonics_Paint );


            panel413OddMultiple.Controls.Add( dataGrid413OddMultiple );


            panel413OddMultiple.Controls.Add( picture413OddMultiple );


            resources.ApplyResources( panel413OddMultiple, "panel413OddMultiple" );


            panel413OddMultiple.Name = "panel413OddMultiple";


            dataGrid413OddMultiple.BackgroundColor =
                System.Drawing.Color.White;


            dataGrid413OddMultiple.BorderStyle =
                System.Windows.Forms.BorderStyle.Fixed3D;


            dataGrid413OddMultiple.ColumnHeadersHeightSizeMode =
                System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;


            dataGrid413OddMultiple.Columns.AddRange( new System.Windows.Forms.DataGridViewColumn[] {
            this.dataGridViewCheckBoxColumn2,
            this.dataGridViewTextBoxColumn5,
            this.dataGridViewTextBoxColumn6,
            this.dataGridViewTextBoxColumn7,
            this.dataGridViewTextBoxColumn8,
            this.dataGridViewTextBoxColumn9} );


            dataGrid413OddMultiple.EditMode =
                System.Windows.Forms.DataGridViewEditMode.EditOnEnter;


            resources.ApplyResources( dataGrid413OddMultiple, "dataGrid413OddMultiple" );


            dataGrid413OddMultiple.Name = "dataGrid413OddMultiple";


            dataGrid413OddMultiple.RowHeadersVisible = false;


            dataGrid413OddMultiple.RowTemplate.Height = 21;


            dataGrid413OddMultiple.Enter += new System.EventHandler( dataGrid413_Enter );


            dataGrid413OddMultiple.RowPrePaint +=
                new System.Windows.Forms.DataGridViewRowPrePaintEventHandler(
                    dataGrid413_RowPrePaint );


            dataGrid413OddMultiple.Leave += new System.EventHandler( dataGrid_Leave );


            dataGrid413OddMultiple.CellClick +=
                new System.Windows.Forms.DataGridViewCellEventHandler( dataGrid413_CellClick );


            dataGrid413OddMultiple.CurrentCellChanged += new System.EventHandler( dataGrid413_CurrentCellChanged );


            dataGrid413OddMultiple.Paint +=
                new System.Windows.Forms.PaintEventHandler( dataGrid413_Paint );

            // 
            // dataGridViewCheckBoxColumn2
            // 
            this.dataGridViewCheckBoxColumn2.DefaultCellStyle.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            this.dataGridViewCheckBoxColumn2.DefaultCellStyle.BackColor = System.Drawing.SystemColors.ButtonFace;
            this.dataGridViewCheckBoxColumn2.DefaultCellStyle.NullValue = false;
            this.dataGridViewCheckBoxColumn2.DefaultCellStyle.SelectionBackColor = System.Drawing.SystemColors.ButtonFace;
            this.dataGridViewCheckBoxColumn2.FalseValue = "0";
            resources.ApplyResources( this.dataGridViewCheckBoxColumn2, "dataGridViewCheckBoxColumn2" );
            this.dataGridViewCheckBoxColumn2.Name = "dataGridViewCheckBoxColumn2";
            this.dataGridViewCheckBoxColumn2.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.dataGridViewCheckBoxColumn2.TrueValue = "1";
            // 
            // dataGridViewTextBoxColumn5
            // 
            this.dataGridViewTextBoxColumn5.DefaultCellStyle.BackColor = System.Drawing.SystemColors.ButtonFace;
            this.dataGridViewTextBoxColumn5.DefaultCellStyle.Font = new System.Drawing.Font( "Verdana", 9F,
                System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ( (byte) ( 0 ) ) );
            this.dataGridViewTextBoxColumn5.DefaultCellStyle.ForeColor = System.Drawing.Color.Black;
            this.dataGridViewTextBoxColumn5.DefaultCellStyle.SelectionBackColor = System.Drawing.SystemColors.ButtonFace;
            this.dataGridViewTextBoxColumn5.DefaultCellStyle.SelectionForeColor = System.Drawing.Color.Black;
            resources.ApplyResources( this.dataGridViewTextBoxColumn5, "dataGridViewTextBoxColumn5" );
            this.dataGridViewTextBoxColumn5.Name = "dataGridViewTextBoxColumn5";
            this.dataGridViewTextBoxColumn5.ReadOnly = true;
            this.dataGridViewTextBoxColumn5.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;


            dataGridViewTextBoxColumn6.DefaultCellStyle.Font =
                new System.Drawing.Font( "Verdana", 9F,
                 System.Drawing.FontStyle.Regular,
                 System.Drawing.GraphicsUnit.Point, (System.Byte) 0 );


            dataGridViewTextBoxColumn6.DefaultCellStyle.Format = "N1";


            dataGridViewTextBoxColumn6.FlatStyle =
                System.Windows.Forms.FlatStyle.Flat;


            resources.ApplyResources( dataGridViewTextBoxColumn6, "dataGridViewTextBoxColumn6" );


            dataGridViewTextBoxColumn6.Name = "dataGridViewTextBoxColumn6";


            dataGridViewTextBoxColumn6.Resizable =
                System.Windows.Forms.DataGridViewTriState.True;


            dataGridViewTextBoxColumn7.DefaultCellStyle.Font =
                new System.Drawing.Font( "Verdana", 9F,
                 System.Drawing.FontStyle.Regular,
                 System.Drawing.GraphicsUnit.Point, (System.Byte) 0 );


            dataGridViewTextBoxColumn7.DefaultCellStyle.Format = "N0";


            dataGridViewTextBoxColumn7.FlatStyle =
                System.Windows.Forms.FlatStyle.Flat;


            resources.ApplyResources( dataGridViewTextBoxColumn7, "dataGridViewTextBoxColumn7" );


            dataGridViewTextBoxColumn7.Name = "dataGridViewTextBoxColumn7";


            dataGridViewTextBoxColumn7.Resizable =
                System.Windows.Forms.DataGridViewTriState.True;


            dataGridViewTextBoxColumn8.DefaultCellStyle.Font =
                new System.Drawing.Font( "Verdana", 9F,
                 System.Drawing.FontStyle.Regular,
                 System.Drawing.GraphicsUnit.Point, (System.Byte) 0 );


            dataGridViewTextBoxColumn8.DefaultCellStyle.Format = "N1";


            dataGridViewTextBoxColumn8.FlatStyle =
                System.Windows.Forms.FlatStyle.Flat;


            resources.ApplyResources( dataGridViewTextBoxColumn8, "dataGridViewTextBoxColumn8" );


            dataGridViewTextBoxColumn8.Name = "dataGridViewTextBoxColumn8";


            dataGridViewTextBoxColumn8.Resizable =
                System.Windows.Forms.DataGridViewTriState.True;


            dataGridViewTextBoxColumn9.DefaultCellStyle.Font =
                new System.Drawing.Font( "Verdana", 9F,
                 System.Drawing.FontStyle.Regular,
                 System.Drawing.GraphicsUnit.Point, (System.Byte) 0 );


            dataGridViewTextBoxColumn9.DefaultCellStyle.Format = "N1";


            dataGridViewTextBoxColumn9.FlatStyle =
                System.Windows.Forms.FlatStyle.Flat;


            resources.ApplyResources( dataGridViewTextBoxColumn9, "dataGridViewTextBoxColumn9" );


            dataGridViewTextBoxColumn9.Name = "dataGridViewTextBoxColumn9";


            dataGridViewTextBoxColumn9.Resizable =
                System.Windows.Forms.DataGridViewTriState.True;

            //
            // picture413OddMultiple
            //
            picture413OddMultiple.BackColor =
                System.Drawing.Color.Gold;


            resources.ApplyResources( picture413OddMultiple, "picture413OddMultiple" );


            picture413OddMultiple.Name = "picture413OddMultiple";


            picture413OddMultiple.TabStop = false;


            picture413OddMultiple.Paint +=
                new System.Windows.Forms.PaintEventHandler(
                    picture413_OddMultiple_Paint );

            panel413SeqLeft.Controls.Add( group413AllTrigger );


            panel413SeqLeft.Controls.Add( group413Trigger );


            panel413SeqLeft.Controls.Add( radio413OverSwing1 );


            panel413SeqLeft.Controls.Add( combo413Repeat );


            panel413SeqLeft.Controls.Add( label413Repeat );


            panel413SeqLeft.Controls.Add( radio413FlatCurve1 );


            panel413SeqLeft.Controls.Add( radio413FreqSweep1 );


            panel413SeqLeft.Controls.Add( radio413MeisterCurve1 );


            panel413SeqLeft.Controls.Add( radio413OddNonMultiple31 );


            panel413SeqLeft.Controls.Add( radio413OddMultiple31 );


            panel413SeqLeft.Controls.Add( radio413Interharmonics1 );


            panel413SeqLeft.Controls.Add( radio413EvenHarmonics1 );


            resources.ApplyResources( panel413SeqLeft, "panel413SeqLeft" );


            panel413SeqLeft.Name = "panel413SeqLeft";


            group413AllTrigger.Controls.Add( button413AllTrgUnChk );


            group413AllTrigger.Controls.Add( button413AllTrgChk );


            resources.ApplyResources( group413AllTrigger, "group413AllTrigger" );


            group413AllTrigger.Name = "group413AllTrigger";


            group413AllTrigger.TabStop = false;


            resources.ApplyResources( button413AllTrgUnChk, "button413AllTrgUnChk" );


            button413AllTrgUnChk.Name = "button413AllTrgUnChk";


            button413AllTrgUnChk.UseVisualStyleBackColor = true;


            button413AllTrgUnChk.Click +=
                new System.EventHandler( this.button413AllTrgUnChk_Click );


            resources.ApplyResources( button413AllTrgChk, "button413AllTrgChk" );


            button413AllTrgChk.Name = "button413AllTrgChk";


            button413AllTrgChk.UseVisualStyleBackColor = true;


            button413AllTrgChk.Click +=
                new System.EventHandler( this.button413AllTrgChk_Click );


            group413Trigger.Controls.Add( check413Trigger4Seq1 );


            group413Trigger.Controls.Add( check413Trigger3Seq1 );


            group413Trigger.Controls.Add( check413Trigger2Seq1 );


            group413Trigger.Controls.Add( check413Trigger1Seq1 );


            resources.ApplyResources( group413Trigger, "group413Trigger" );


            group413Trigger.Name = "group413Trigger";


            group413Trigger.TabStop = false;


            resources.ApplyResources( check413Trigger4Seq1, "check413Trigger4Seq1" );


            check413Trigger4Seq1.Name = "check413Trigger4Seq1";


            check413Trigger4Seq1.UseVisualStyleBackColor = true;


            check413Trigger4Seq1.Click +=
                new System.EventHandler( this.checkTrigger_Click );


            resources.ApplyResources( check413Trigger3Seq1, "check413Trigger3Seq1" );


            check413Trigger3Seq1.Name = "check413Trigger3Seq1";


            check413Trigger3Seq1.UseVisualStyleBackColor = true;


            check413Trigger3Seq1.Click +=
                new System.EventHandler( this.checkTrigger_Click );


            resources.ApplyResources( check413Trigger2Seq1, "check413Trigger2Seq1" );


            check413Trigger2Seq1.Name = "check413Trigger2Seq1";


            check413Trigger2Seq1.UseVisualStyleBackColor = true;


            check413Trigger2Seq1.Click +=
                new System.EventHandler( this.checkTrigger_Click );


            resources.ApplyResources( check413Trigger1Seq1, "check413Trigger1Seq1" );


            check413Trigger1Seq1.Name = "check413Trigger1Seq1";


            check413Trigger1Seq1.UseVisualStyleBackColor = true;


            check413Trigger1Seq1.Click +=
                new System.EventHandler( this.checkTrigger_Click );

            //
            // radio413OverSwing1
            //
            resources.ApplyResources( radio413OverSwing1, "radio413OverSwing1" );


            radio413OverSwing1.Name = "radio413OverSwing1";


            radio413OverSwing1.UseVisualStyleBackColor = true;


            radio413OverSwing1.Click += new System.EventHandler( this.radio413_Click );


            combo413Repeat.FormattingEnabled = true;


            resources.ApplyResources( combo413Repeat, "combo413Repeat" );


            combo413Repeat.Name = "combo413Repeat";


            resources.ApplyResources( label413Repeat, "label413Repeat" );


            label413Repeat.Name = "label413Repeat";


            resources.ApplyResources( radio413FlatCurve1, "radio413FlatCurve1" );


            radio413FlatCurve1.Checked = true;


            radio413FlatCurve1.Name = "radio413FlatCurve1";


            radio413FlatCurve1.TabStop = true;


            radio413FlatCurve1.UseVisualStyleBackColor = true;


            radio413FlatCurve1.Click += new System.EventHandler( this.radio413_Click );


            resources.ApplyResources( radio413FreqSweep1, "radio413FreqSweep1" );


            radio413FreqSweep1.Name = "radio413FreqSweep1";


            radio413FreqSweep1.UseVisualStyleBackColor = true;


            radio413FreqSweep1.Click += new System.EventHandler( this.radio413_Click );


            resources.ApplyResources( radio413MeisterCurve1, "radio413MeisterCurve1" );


            radio413MeisterCurve1.Name = "radio413MeisterCurve1";


            radio413MeisterCurve1.UseVisualStyleBackColor = true;


            radio413MeisterCurve1.Click +=
                new System.EventHandler( this.radio413_Click );


            resources.ApplyResources( radio413OddNonMultiple31, "radio413OddNonMultiple31" );


            radio413OddNonMultiple31.Name = "radio413OddNonMultiple31";


            radio413OddNonMultiple31.UseVisualStyleBackColor = true;


            radio413OddNonMultiple31.Click +=
                new System.EventHandler( this.radio413_Click );


            resources.ApplyResources( radio413OddMultiple31, "radio413OddMultiple31" );


            radio413OddMultiple31.Name = "radio413OddMultiple31";


            radio413OddMultiple31.UseVisualStyleBackColor = true;


            radio413OddMultiple31.Click += new System.EventHandler( this.radio413_Click );


            resources.ApplyResources( radio413Interharmonics1, "radio413Interharmonics1" );


            radio413Interharmonics1.Name = "radio413Interharmonics1";


            radio413Interharmonics1.UseVisualStyleBackColor = true;


            radio413Interharmonics1.Click +=
                new System.EventHandler( this.radio413_Click );


            resources.ApplyResources( radio413EvenHarmonics1, "radio413EvenHarmonics1" );


            radio413EvenHarmonics1.Name = "radio413EvenHarmonics1";


            radio413EvenHarmonics1.UseVisualStyleBackColor = true;


            radio413EvenHarmonics1.Click += new System.EventHandler( this.radio413_Click );


            panel411Seq1.BackColor = System.Drawing.Color.Transparent;


            panel411Seq1.BorderStyle =
                System.Windows.Forms.BorderStyle.FixedSingle;


            panel411Seq1.Controls.Add( panel411Dips1 );


            panel411Seq1.Controls.Add( panel411Variation1 );


            panel411Seq1.Controls.Add( panel411Short1 );


            panel411Seq1.Controls.Add( panel411SeqLeft );


            resources.ApplyResources( panel411Seq1, "panel411Seq1" );


            panel411Seq1.Name = "panel411Seq1";


            panel411Dips1.Controls.Add( combo411DipsCycle1 );


            panel411Dips1.Controls.Add( label411DipsCycleUnit1 );


            panel411Dips1.Controls.Add( combo411DipsInterval1 );


            panel411Dips1.Controls.Add( label411DipsIntervalUnit1 );


            panel411Dips1.Controls.Add( combo411DipsLevel1 );


            panel411Dips1.Controls.Add( label411DipsLevelUnit1 );


            panel411Dips1.Controls.Add( combo411DipsAngle1 );


            panel411Dips1.Controls.Add( label411DipsCycle1 );


            panel411Dips1.Controls.Add( label411DipsInterval1 );


            panel411Dips1.Controls.Add( label411DipsAngleUnit1 );


            panel411Dips1.Controls.Add( label411DipsLevel1 );


            panel411Dips1.Controls.Add( combo411DipsUT1 );


            panel411Dips1.Controls.Add( label411DipsWaitPhaseAngle );


            panel411Dips1.Controls.Add( label411DipsAngle1 );


            panel411Dips1.Controls.Add( label411DipsUTUnit1 );


            panel411Dips1.Controls.Add( label411Dips_sec );


            panel411Dips1.Controls.Add( label411DipsAngleAB_Line );


            panel411Dips1.Controls.Add( label411DipsUt_LineVolt );


            panel411Dips1.Controls.Add( label411DipsUT1 );


            panel411Dips1.Controls.Add( picture411Dips1 );


            resources.ApplyResources( panel411Dips1, "panel411Dips1" );


            panel411Dips1.Name = "panel411Dips1";


            combo411DipsCycle1.FormattingEnabled = true;


            resources.ApplyResources( combo411DipsCycle1, "combo411DipsCycle1" );


            combo411DipsCycle1.Name = "combo411DipsCycle1";


            resources.ApplyResources( label411DipsCycleUnit1, "label411DipsCycleUnit1" );


            label411DipsCycleUnit1.Name = "label411DipsCycleUnit1";


            combo411DipsInterval1.FormattingEnabled = true;


            resources.ApplyResources( combo411DipsInterval1, "combo411DipsInterval1" );


            combo411DipsInterval1.Name = "combo411DipsInterval1";


            resources.ApplyResources( label411DipsIntervalUnit1, "label411DipsIntervalUnit1" );


            label411DipsIntervalUnit1.Name = "label411DipsIntervalUnit1";


            combo411DipsLevel1.FormattingEnabled = true;


            resources.ApplyResources( combo411DipsLevel1, "combo411DipsLevel1" );


            combo411DipsLevel1.Name = "combo411DipsLevel1";


            resources.ApplyResources( label411DipsLevelUnit1, "label411DipsLevelUnit1" );


            label411DipsLevelUnit1.Name = "label411DipsLevelUnit1";


            combo411DipsAngle1.FormattingEnabled = true;


            resources.ApplyResources( combo411DipsAngle1, "combo411DipsAngle1" );


            combo411DipsAngle1.Name = "combo411DipsAngle1";


            resources.ApplyResources( label411DipsCycle1, "label411DipsCycle1" );


            label411DipsCycle1.Name = "label411DipsCycle1";


            resources.ApplyResources( label411DipsInterval1, "label411DipsInterval1" );


            label411DipsInterval1.Name = "label411DipsInterval1";


            resources.ApplyResources( label411DipsAngleUnit1, "label411DipsAngleUnit1" );


            label411DipsAngleUnit1.Name = "label411DipsAngleUnit1";


            resources.ApplyResources( label411DipsLevel1, "label411DipsLevel1" );


            label411DipsLevel1.Name = "label411DipsLevel1";


            combo411DipsUT1.FormattingEnabled = true;


            resources.ApplyResources( combo411DipsUT1, "combo411DipsUT1" );


            combo411DipsUT1.Name = "combo411DipsUT1";


            resources.ApplyResources( label411DipsWaitPhaseAngle, "label411DipsWaitPhaseAngle" );


            label411DipsWaitPhaseAngle.Name = "label411DipsWaitPhaseAngle";


            resources.ApplyResources( label411DipsAngle1, "label411DipsAngle1" );


            label411DipsAngle1.Name = "label411DipsAngle1";


            resources.ApplyResources( label411DipsUTUnit1, "label411DipsUTUnit1" );


            label411DipsUTUnit1.Name = "label411DipsUTUnit1";


            resources.ApplyResources( label411Dips_sec, "label411Dips_sec" );


            label411Dips_sec.Name = "label411Dips_sec";


            resources.ApplyResources( label411DipsAngleAB_Line, "label411DipsAngleAB_Line" );


            label411DipsAngleAB_Line.Name = "label411DipsAngleAB_Line";


            resources.ApplyResources( label411DipsUt_LineVolt, "label411DipsUt_LineVolt" );


            label411DipsUt_LineVolt.Name = "label411DipsUt_LineVolt";


            resources.ApplyResources( label411DipsUT1, "label411DipsUT1" );


            label411DipsUT1.Name = "label411DipsUT1";


            picture411Dips1.BackColor = System.Drawing.Color.Gold;


            resources.ApplyResources( picture411Dips1, "picture411Dips1" );


            picture411Dips1.Name = "picture411Dips1";


            picture411Dips1.TabStop = false;


            picture411Dips1.Paint +=
                new System.Windows.Forms.PaintEventHandler( picture411_Dips1_Paint );


            panel411Variation1.Controls.Add( label411VariUt_LineVolt );
            panel411Variation1.Controls.Add( combo411VariationInterval1 );


            panel411Variation1.Controls.Add( combo411VariationReduced1 );


            panel411Variation1.Controls.Add( label411VariationIntervalUnit1 );


            panel411Variation1.Controls.Add( label411VariationReducedUnit1 );


            panel411Variation1.Controls.Add( combo411VariationRise1 );


            panel411Variation1.Controls.Add( label411VariationRiseUnit1 );


            panel411Variation1.Controls.Add( combo411VariationFall1 );


            panel411Variation1.Controls.Add( label411VariationFallUnit1 );


            panel411Variation1.Controls.Add( label411VariationInterval1 );


            panel411Variation1.Controls.Add( combo411VariationLevel1 );


            panel411Variation1.Controls.Add( label411VariationReduced1 );


            panel411Variation1.Controls.Add( label411VariationRise1 );


            panel411Variation1.Controls.Add( labelVariationLevelUnit1 );


            panel411Variation1.Controls.Add( label411VariationFall1 );


            panel411Variation1.Controls.Add( combo411VariationUT1 );


            panel411Variation1.Controls.Add( label411VariationLevel1 );


            panel411Variation1.Controls.Add( label411VariationUTUnit1 );


            panel411Variation1.Controls.Add( label411VariationUT1 );


            panel411Variation1.Controls.Add( picture411Variation1 );


            resources.ApplyResources( panel411Variation1, "panel411Variation1" );


            panel411Variation1.Name = "panel411Variation1";

            resources.ApplyResources( this.label411VariUt_LineVolt, "label411VariUt_LineVolt" );
            this.label411VariUt_LineVolt.Name = "label411VariUt_LineVolt";


            combo411VariationInterval1.FormattingEnabled = true;


            resources.ApplyResources( combo411VariationInterval1, "combo411VariationInterval1" );


            combo411VariationInterval1.Name = "combo411VariationInterval1";


            combo411VariationReduced1.FormattingEnabled = true;


            resources.ApplyResources( combo411VariationReduced1, "combo411VariationReduced1" );


            combo411VariationReduced1.Name = "combo411VariationReduced1";


            resources.ApplyResources( label411VariationIntervalUnit1, "label411VariationIntervalUnit1" );


            label411VariationIntervalUnit1.Name = "label411VariationIntervalUnit1";


            resources.ApplyResources( label411VariationReducedUnit1, "label411VariationReducedUnit1" );


            label411VariationReducedUnit1.Name = "label411VariationReducedUnit1";


            combo411VariationRise1.FormattingEnabled = true;


            resources.ApplyResources( combo411VariationRise1, "combo411VariationRise1" );


            combo411VariationRise1.Name = "combo411VariationRise1";


            resources.ApplyResources( label411VariationRiseUnit1, "label411VariationRiseUnit1" );


            label411VariationRiseUnit1.Name = "label411VariationRiseUnit1";


            combo411VariationFall1.FormattingEnabled = true;


            resources.ApplyResources( combo411VariationFall1, "combo411VariationFall1" );


            combo411VariationFall1.Name = "combo411VariationFall1";


            resources.ApplyResources( label411VariationFallUnit1, "label411VariationFallUnit1" );


            label411VariationFallUnit1.Name = "label411VariationFallUnit1";


            resources.ApplyResources( label411VariationInterval1, "label411VariationInterval1" );


            label411VariationInterval1.Name = "label411VariationInterval1";


            combo411VariationLevel1.FormattingEnabled = true;


            resources.ApplyResources( combo411VariationLevel1, "combo411VariationLevel1" );


            combo411VariationLevel1.Name = "combo411VariationLevel1";


            resources.ApplyResources( label411VariationReduced1, "label411VariationReduced1" );


            label411VariationReduced1.Name = "label411VariationReduced1";


            resources.ApplyResources( label411VariationRise1, "label411VariationRise1" );


            label411VariationRise1.Name = "label411VariationRise1";


            resources.ApplyResources( labelVariationLevelUnit1, "labelVariationLevelUnit1" );


            labelVariationLevelUnit1.Name = "labelVariationLevelUnit1";


            resources.ApplyResources( label411VariationFall1, "label411VariationFall1" );


            label411VariationFall1.Name = "label411VariationFall1";


            combo411VariationUT1.FormattingEnabled = true;


            resources.ApplyResources( combo411VariationUT1, "combo411VariationUT1" );


            combo411VariationUT1.Name = "combo411VariationUT1";


            resources.ApplyResources( label411VariationLevel1, "label411VariationLevel1" );


            label411VariationLevel1.Name = "label411VariationLevel1";


            resources.ApplyResources( label411VariationUTUnit1, "label411VariationUTUnit1" );


            label411VariationUTUnit1.Name = "label411VariationUTUnit1";


            resources.ApplyResources( label411VariationUT1, "label411VariationUT1" );


            label411VariationUT1.Name = "label411VariationUT1";


            picture411Variation1.BackColor = System.Drawing.Color.Gold;


            resources.ApplyResources( picture411Variation1, "picture411Variation1" );


            picture411Variation1.Name = "picture411Variation1";


            picture411Variation1.TabStop = false;


            picture411Variation1.Paint += new System.Windows.Forms.PaintEventHandler(picture411_Vari1_Paint);
            panel411Short1.Controls.Add( label411Short_sec );
            panel411Short1.Controls.Add( label411ShortAngleAB_Line );
            panel411Short1.Controls.Add( label411ShortUt_LineVolt );


            panel411Short1.Controls.Add( label411ShortWaitPhaseAngle );


            panel411Short1.Controls.Add( combo411ShortCycle1 );


            panel411Short1.Controls.Add( label411ShortCycleUnit1 );


            panel411Short1.Controls.Add( combo411ShortInterval1 );


            panel411Short1.Controls.Add( label411ShortIntervalUnit1 );


            panel411Short1.Controls.Add( combo411ShortAngle1 );


            panel411Short1.Controls.Add( label411ShortCycle1 );


            panel411Short1.Controls.Add( label411ShortInterval1 );


            panel411Short1.Controls.Add( label411ShortAngleUnit1 );


            panel411Short1.Controls.Add( combo411ShortUT1 );


            panel411Short1.Controls.Add( label411ShortAngle1 );


            panel411Short1.Controls.Add( label411ShortUTUnit1 );


            panel411Short1.Controls.Add( label411ShortUT1 );


            panel411Short1.Controls.Add( picture411Short1 );


            resources.ApplyResources( panel411Short1, "panel411Short1" );


            panel411Short1.Name = "panel411Short1";

            resources.ApplyResources( this.label411Short_sec, "label411Short_sec" );
            this.label411Short_sec.Name = "label411Short_sec";

            resources.ApplyResources( this.label411ShortAngleAB_Line, "label411ShortAngleAB_Line" );
            this.label411ShortAngleAB_Line.Name = "label411ShortAngleAB_Line";


            resources.ApplyResources( label411ShortUt_LineVolt, "label411ShortUt_LineVolt" );


            label411ShortUt_LineVolt.Name = "label411ShortUt_LineVolt";


            resources.ApplyResources( label411ShortWaitPhaseAngle, "label411ShortWaitPhaseAngle" );


            label411ShortWaitPhaseAngle.Name = "label411ShortWaitPhaseAngle";


            combo411ShortCycle1.FormattingEnabled = true;


            resources.ApplyResources( combo411ShortCycle1, "combo411ShortCycle1" );


            combo411ShortCycle1.Name = "combo411ShortCycle1";


            resources.ApplyResources( label411ShortCycleUnit1, "label411ShortCycleUnit1" );


            label411ShortCycleUnit1.Name = "label411ShortCycleUnit1";


            combo411ShortInterval1.FormattingEnabled = true;


            resources.ApplyResources( combo411ShortInterval1, "combo411ShortInterval1" );


            combo411ShortInterval1.Name = "combo411ShortInterval1";


            resources.ApplyResources( label411ShortIntervalUnit1, "label411ShortIntervalUnit1" );


            label411ShortIntervalUnit1.Name = "label411ShortIntervalUnit1";


            combo411ShortAngle1.FormattingEnabled = true;


            resources.ApplyResources( combo411ShortAngle1, "combo411ShortAngle1" );


            combo411ShortAngle1.Name = "combo411ShortAngle1";


            resources.ApplyResources( label411ShortCycle1, "label411ShortCycle1" );


            label411ShortCycle1.Name = "label411ShortCycle1";


            resources.ApplyResources( label411ShortInterval1, "label411ShortInterval1" );


            label411ShortInterval1.Name = "label411ShortInterval1";


            resources.ApplyResources( label411ShortAngleUnit1, "label411ShortAngleUnit1" );


            label411ShortAngleUnit1.Name = "label411ShortAngleUnit1";


            combo411ShortUT1.FormattingEnabled = true;


            resources.ApplyResources( combo411ShortUT1, "combo411ShortUT1" );


            combo411ShortUT1.Name = "combo411ShortUT1";


            resources.ApplyResources( label411ShortAngle1, "label411ShortAngle1" );


            label411ShortAngle1.Name = "label411ShortAngle1";


            resources.ApplyResources( label411ShortUTUnit1, "label411ShortUTUnit1" );


            label411ShortUTUnit1.Name = "label411ShortUTUnit1";


            resources.ApplyResources( label411ShortUT1, "label411ShortUT1" );


            label411ShortUT1.Name = "label411ShortUT1";


            picture411Short1.BackColor = System.Drawing.Color.Gold;


            resources.ApplyResources( picture411Short1, "picture411Short1" );
        }
    }
}
