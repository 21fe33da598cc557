/*
 * Builds and uploads a step program for two test modes, 417 and 427, to an instrument reached
 * through `io`. Each entry method first checks that the program is stopped. It then builds steps
 * in memory: step 0 comes from `firstStep`, and each checked sequence's steps go into
 * `mTab[i].prog`, with a repeat jump recorded in `jump`. Next it clears the instrument program and
 * sends every step with `PROG:EDIT` commands, logging a line per step through `setExecList`. Last
 * it sends the jump definitions and adds the elapsed time to `lossRunTime`.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Xml.Serialization;
using Ivi.Visa.Interop;

namespace Talvabex {
	public partial class FormMain : System.Windows.Forms.Form {

		/**********************
		 *417モードエディット関数
		 **********************/
		public void progEdit417(out int startStep, out int endStep, DoWorkEventArgs e) {
	
			// Builds the 417-mode program in two passes. The first pass fills step 0 and every
			// checked sequence's steps through progEdit417Single or progEdit417Three. The second
			// pass clears the instrument program and writes those steps plus the repeat jumps.
			int  i=0, staStep;
			int  num=-1;

			string str ="";
			double dFreq, dRange;
			int staBank=0;

			// Both out values stay 0 if the method returns early because the program is running.
			startStep = staBank;
			endStep =0;
			
			//処理時間記録用
			int stime = getNowTime();

			dispSend();
			//接続確認
			string strIO=io.sWrPcr("PROG:EXEC?");

			// A reply to PROG:EXEC? that lacks STOP means a program is executing, so editing is
			// refused with a warning dialog.
			if (strIO.IndexOf("STOP")<0){
				str=  uni.warnRunning + "     ";
				dlg = new FormDialog("Warning", str, 0, getCenter());
				dlg.ShowDialog();
				return;
			}

			// These calls reset the step tables, the jump list and the exec list before anything
			// is built, so no steps from a previous edit are sent again.
			initProg();
			initRepeat();
			initExecList();


			// Only the first checked sequence builds step 0, a 0.1 ms step with AC at 0 and DC set
			// to that sequence's dUT. Its index is kept in num as the starting point for both
			// later loops.
			for (i=0;i<10;i++){
				if ( aCheckSeq[i] && num<0 ) {
					num=i;
					dFreq = this.TTestCond.dNomFreq[3];

					dRange = TTestCond.Ripple[i].dUT;

					//バンク
					firstStep.bFreqRamp	= 0;
					firstStep.dFreq 		= dFreq;

					firstStep.bAcvRamp 	= 0;
					firstStep.dAcv 			= 0.0;

					 firstStep.bDcvRamp  	= 0;
					 firstStep.dDcv 	  	= dRange;

					firstStep.dTime 		= 0.0001;

					firstStep.nBank 		= 0;

					firstStep.bStatusOut  	= 0;
					firstStep.bTrigOut=0;
					firstStep.bTrigIn=0;
					firstStep.bOut			= 1;

					firstStep.bStartPhaseEnable= 0;
					firstStep.nStartPhase = 0;
					firstStep.bStartPhasePriority = 0;

					firstStep.bEndPhaseEnable = 0;
					firstStep.nEndPhase = 0;

					// startStep stays 0 and staBank moves to 1, so sequence steps start at step 1.
					startStep = staBank;
					staBank+=1;

					break;

				}

			}
			
			// staStep is the first free step for the next sequence, and repStep is the next free
			// slot in jump.
			staStep = staBank;
			int repStep = 0;

			seqCmp = 0f;
			for(i=num;i<10;i++){
				// 処理中断の確認。
				if(backgroundSend.CancellationPending){
					// キャンセル時の処理コード
					e.Cancel = true;
					return;
				}
					
				if ( aCheckSeq[i] ) {
					
					// nOption 0 builds a single-phase ripple block and 1 a three-phase one. Any
					// other value adds no steps and leaves endStep unchanged.
					switch (TTestCond.Ripple[i].nOption){
						case 0:
							progEdit417Single(i, staStep, ref endStep, ref repStep, e);
							break;
						case 1:
							progEdit417Three(i, staStep, ref endStep, ref repStep, e);
							break;
					}
					updateProgressBar(i==num);
					// The next sequence starts right after this one's last step. If the first
					// sequence ends at step 3, the second starts at 4.
					staStep=endStep+1;
					
				}

			}


			// Pending errors and the instrument's program buffer are cleared before the new steps
			// are written.
			io.err();


			string strWrite="";

			io.wtPcr("*CLS");

			//プログラムをクリア
			io.wtPcr("PROG:CLE");


			//過渡テストを実行するかしないかを決定するパラメータを現時点の値で確定
			getLimitValue();


			FormMain.Prog prog;

			for (i=num;i<10;i++){
				// Every checked and unchecked sequence walks the whole range startStep..endStep. A
				// step is sent only when its bOut is at least 0, and the build methods set bOut to
				// 1 on each step they fill.
				for (staStep=startStep; staStep<=endStep; staStep++){

				  	// 処理中断の確認。
					if(backgroundSend.CancellationPending){
						// キャンセル時の処理コード
						e.Cancel = true;
						return;
					}
					// Step 0 of the first sequence is taken from firstStep rather than mTab.
					if ( i==num && staStep==startStep ) {
						prog = firstStep;
					} else {
						prog = mTab[i].prog[staStep];
					}

					if ( prog.bOut>=0){
						strWrite= this.createProgCmd("PROG:EDIT",prog, staStep);
						io.wtPcr(strWrite);
						io.err();

						strWrite= this.createProgCmd("PROG:EDIT:PHAS:STAR",prog, staStep);
						io.wtPcr(strWrite);
						io.err();
							
						strWrite= this.createProgCmd("PROG:EDIT:PHAS:STOP",prog, staStep);
						io.wtPcr(strWrite);
						io.err();
						// With startStep 0 this condition holds at steps 9, 19, 29 and so on, so
						// bErr records the error state every tenth step.
						if ((startStep+staStep+1) % 10 < 1){
							//10ステップごとにエラーをチェック
							bErr = this.io.err()!=0;
						}
						dFreq = this.TTestCond.dNomFreq[3];

						// Exec-list line fields, colon-separated: step, 1-based sequence number,
						// option, ripple voltage, level, duration, interval and repeat count.
						strWrite="{0}:{1}:{2}:{3}:{4}:{5}:{6}:{7}";
						strWrite = string.Format(
												 strWrite,			staStep,
																	i+1,
																	TTestCond.Ripple[i].nOption,
																	TTestCond.Ripple[i].dUT.ToString("f1"),
																	TTestCond.Ripple[i].dLevel.ToString("f1"),
																	TTestCond.Ripple[i].dDuration.ToString("f3"),
																	TTestCond.Ripple[i].dInterval.ToString("f3"),
																	TTestCond.Ripple[i].nRepeat.ToString()

																  );

						setExecList(strWrite);
					}

				}


			}
			// ジャンプの設定数だけ実行
			for (i=0;i<this.jump.Length;i++){
				// The jump list ends at the first entry whose from is negative. An entry with num
				// 0 (repeat count 1) sends nothing, and from 2, dest 1, num 4 sends
				// "PROG:EDIT:JUMP 2,1,1,4".
				if (jump[i].from<0) break;
				if (jump[i].num>0){
					strWrite="PROG:EDIT:JUMP {0},{1},{2},{3}";					
					strWrite=string.Format(strWrite,jump[i].from,1,jump[i].dest,jump[i].num);

					io.wtPcr(strWrite);
				}
			}
			bErr= this.io.err()!=0;

			// getElapse measures from the stime taken at entry, so the total includes the
			// instrument I/O.
			this.lossRunTime+=getElapse(stime);
		}

		/// <summary>
		/// Fills one single-phase ripple block for sequence seq, starting at staStep. The block is
		/// a burst step, an optional interval step and a 0.1 ms steady step. It returns the block's
		/// last step through endStep and records one repeat jump at jump[repStep].
		/// </summary>
		public void progEdit417Single(int seq, int staStep, ref int endStep, ref int repStep, DoWorkEventArgs e){
			int stepStep=staStep;

			double dFreq, dRipVolt, dRipLevel;

			//周波数
			dFreq = this.TTestCond.dNomFreq[3];
			
			//リップル電圧
			dRipVolt = TTestCond.Ripple[seq].dUT;
			//リップル低下率
			dRipLevel= TTestCond.Ripple[seq].dLevel;
			

			// The bank depends on outpBank: with outpBank below 20, seq 2 uses bank 23, otherwise
			// bank 3.
			int outputBank=seq+1;
			if (this.outpBank < 20){
				outputBank=seq+21;
			}else{
				outputBank=seq+1;
			}

			// The ripple data is sent to outputBank in one-phase form, and the factor it returns
			// scales every AC voltage in this block.
			double bufRate=sendBank417Ripple(outputBank,1,dRipLevel,e);

			//bank
			mTab[seq].prog[stepStep].bFreqRamp	= 0;
			mTab[seq].prog[stepStep].dFreq 		= dFreq;

			mTab[seq].prog[stepStep].bAcvRamp 	= 0;
			mTab[seq].prog[stepStep].dAcv 	    = (dRipVolt * bufRate);
			
			mTab[seq].prog[stepStep].bDcvRamp 	  = 0;
			mTab[seq].prog[stepStep].dDcv 	  	= 0.0;

			mTab[seq].prog[stepStep].dTime 		= TTestCond.Ripple[seq].dDuration;

			mTab[seq].prog[stepStep].nBank 		= outputBank;

			mTab[seq].prog[stepStep].bStatusOut  =0;
			mTab[seq].prog[stepStep].bTrigOut = boolToInt(TTestCond.Ripple[seq].bTrg[0]);
			mTab[seq].prog[stepStep].bTrigIn=0;
			mTab[seq].prog[stepStep].bOut			= 1;

			mTab[seq].prog[stepStep].bStartPhaseEnable= 0;
			mTab[seq].prog[stepStep].nStartPhase =0;
			mTab[seq].prog[stepStep].bStartPhasePriority =0;

			mTab[seq].prog[stepStep].bEndPhaseEnable =0;
			mTab[seq].prog[stepStep].nEndPhase =0;


			// The interval and steady steps use the bank 10 above the burst bank, for example 33
			// when outputBank is 23.
			int transBank=outputBank+10;


			//インターバル
			//バンクを読み込んだあとに定常に移行する。
			if (1.0E-4 <= TTestCond.Ripple[seq].dInterval){
				// An interval step is added only when dInterval is at least 0.0001 s. Otherwise
				// the steady step follows the burst step directly.
				stepStep+=1;

				mTab[seq].prog[stepStep].bFreqRamp	= 0;
				mTab[seq].prog[stepStep].dFreq 		= dFreq;

				mTab[seq].prog[stepStep].bAcvRamp 	= 0;
				mTab[seq].prog[stepStep].dAcv 	= (dRipVolt * bufRate);
				mTab[seq].prog[stepStep].bDcvRamp 	  = 0;
				mTab[seq].prog[stepStep].dDcv 	  	= 0.0;

				mTab[seq].prog[stepStep].dTime 		= TTestCond.Ripple[seq].dInterval;

				mTab[seq].prog[stepStep].nBank 		= transBank;

				mTab[seq].prog[stepStep].bStatusOut  =0;
				mTab[seq].prog[stepStep].bTrigOut = boolToInt(TTestCond.Ripple[seq].bTrg[1]);
				mTab[seq].prog[stepStep].bTrigIn=0;
				mTab[seq].prog[stepStep].bOut			= 1;

				mTab[seq].prog[stepStep].bStartPhaseEnable= 0;
				mTab[seq].prog[stepStep].nStartPhase =0;
				mTab[seq].prog[stepStep].bStartPhasePriority =0;

				mTab[seq].prog[stepStep].bEndPhaseEnable =0;
				mTab[seq].prog[stepStep].nEndPhase =0;
			}



			//定常だけの区間を追加
			int jumpFromStep;
			// The repeated part runs from staStep to jumpFromStep. The steady step added next lies
			// outside the loop, so it runs once after the last repeat.
			jumpFromStep=stepStep;
			stepStep+=1;


			mTab[seq].prog[stepStep].bFreqRamp	= 0;
			mTab[seq].prog[stepStep].dFreq 			= dFreq;

			mTab[seq].prog[stepStep].bAcvRamp 	= 0;
			mTab[seq].prog[stepStep].dAcv 				= (dRipVolt * bufRate);
			mTab[seq].prog[stepStep].bDcvRamp 		= 0;
			mTab[seq].prog[stepStep].dDcv 	  		= 0.0;

			// The steady step lasts a fixed 0.1 ms.
			mTab[seq].prog[stepStep].dTime 				= 1.0E-4;

			mTab[seq].prog[stepStep].nBank 				= transBank;

			mTab[seq].prog[stepStep].bStatusOut  =0;
			mTab[seq].prog[stepStep].bTrigOut = 0;
			mTab[seq].prog[stepStep].bTrigIn=0;
			mTab[seq].prog[stepStep].bOut			= 1;

			mTab[seq].prog[stepStep].bStartPhaseEnable= 0;
			mTab[seq].prog[stepStep].nStartPhase =0;
			mTab[seq].prog[stepStep].bStartPhasePriority =0;

			mTab[seq].prog[stepStep].bEndPhaseEnable =0;
			mTab[seq].prog[stepStep].nEndPhase =0;


			endStep = stepStep;

			int loopNum;
			loopNum = TTestCond.Ripple[seq].nRepeat;

			// Example: with staStep 1 and an interval, steps 1 and 2 repeat, step 3 is steady and
			// endStep is 3. An nRepeat of 5 gives a jump from 2 to 1 with count 4.
			jump[repStep].from=jumpFromStep;
			jump[repStep].dest=staStep;
			jump[repStep].num=loopNum-1;


			mTab[seq].loopNum = loopNum;
			mTab[seq].jumpFrom = jump[repStep].from;
			mTab[seq].jumpDest = jump[repStep].dest;

			repStep+=1;
		}


		/// <summary>
		/// Same block layout, bank choice and jump recording as progEdit417Single. The only
		/// difference is that the ripple bank is sent in three-phase form.
		/// </summary>
		public void progEdit417Three(int seq, int staStep, ref int endStep, ref int repStep, DoWorkEventArgs e){
			int stepStep=staStep;

			double dFreq, dRipVolt, dRipLevel;

			//周波数
			dFreq = this.TTestCond.dNomFreq[3];
			
			//リップル電圧
			dRipVolt = TTestCond.Ripple[seq].dUT;
			//リップル低下率
			dRipLevel= TTestCond.Ripple[seq].dLevel;
			

			int outputBank=seq+1;
			if (this.outpBank < 20){
				outputBank=seq+21;
			}else{
				outputBank=seq+1;
			}


			// Phase count 3 is passed here where progEdit417Single passes 1.
			double bufRate=sendBank417Ripple(outputBank,3,dRipLevel,e);

			//bank
			mTab[seq].prog[stepStep].bFreqRamp	= 0;
			mTab[seq].prog[stepStep].dFreq 		= dFreq;

			mTab[seq].prog[stepStep].bAcvRamp 	= 0;
			mTab[seq].prog[stepStep].dAcv 	    = (dRipVolt * bufRate);
			
			mTab[seq].prog[stepStep].bDcvRamp 	  = 0;
			mTab[seq].prog[stepStep].dDcv 	  	= 0.0;

			mTab[seq].prog[stepStep].dTime 		= TTestCond.Ripple[seq].dDuration;

			mTab[seq].prog[stepStep].nBank 		= outputBank;

			mTab[seq].prog[stepStep].bStatusOut  =0;
			mTab[seq].prog[stepStep].bTrigOut = boolToInt(TTestCond.Ripple[seq].bTrg[0]);
			mTab[seq].prog[stepStep].bTrigIn=0;
			mTab[seq].prog[stepStep].bOut			= 1;

			mTab[seq].prog[stepStep].bStartPhaseEnable= 0;
			mTab[seq].prog[stepStep].nStartPhase =0;
			mTab[seq].prog[stepStep].bStartPhasePriority =0;

			mTab[seq].prog[stepStep].bEndPhaseEnable =0;
			mTab[seq].prog[stepStep].nEndPhase =0;


			int transBank=outputBank+10;


			//インターバル
			//バンクを読み込んだあとに定常に移行する。
			//入力できる最小値が0.0001なので等号を入れた
			if (1.0E-4 <= TTestCond.Ripple[seq].dInterval){
				stepStep+=1;

				mTab[seq].prog[stepStep].bFreqRamp	= 0;
				mTab[seq].prog[stepStep].dFreq 		= dFreq;

				mTab[seq].prog[stepStep].bAcvRamp 	= 0;
				mTab[seq].prog[stepStep].dAcv   = (dRipVolt * bufRate);
				mTab[seq].prog[stepStep].bDcvRamp = 0;
				mTab[seq].prog[stepStep].dDcv 	  	= 0.0;

				mTab[seq].prog[stepStep].dTime 		= TTestCond.Ripple[seq].dInterval;

				mTab[seq].prog[stepStep].nBank 		= transBank;

				mTab[seq].prog[stepStep].bStatusOut  =0;
				mTab[seq].prog[stepStep].bTrigOut = boolToInt(TTestCond.Ripple[seq].bTrg[1]);
				mTab[seq].prog[stepStep].bTrigIn=0;
				mTab[seq].prog[stepStep].bOut			= 1;

				mTab[seq].prog[stepStep].bStartPhaseEnable= 0;
				mTab[seq].prog[stepStep].nStartPhase =0;
				mTab[seq].prog[stepStep].bStartPhasePriority =0;

				mTab[seq].prog[stepStep].bEndPhaseEnable =0;
				mTab[seq].prog[stepStep].nEndPhase =0;

			}



			//定常だけの区間を追加
			int jumpFromStep;
			jumpFromStep=stepStep;
			stepStep+=1;


			mTab[seq].prog[stepStep].bFreqRamp	= 0;
			mTab[seq].prog[stepStep].dFreq 			= dFreq;

			mTab[seq].prog[stepStep].bAcvRamp 	= 0;
			mTab[seq].prog[stepStep].dAcv 			= (dRipVolt * bufRate);
			mTab[seq].prog[stepStep].bDcvRamp 	= 0;
			mTab[seq].prog[stepStep].dDcv 	  	= 0.0;

			mTab[seq].prog[stepStep].dTime 		  = 1.0E-4;

			mTab[seq].prog[stepStep].nBank 			= transBank;

			mTab[seq].prog[stepStep].bStatusOut =0;
			mTab[seq].prog[stepStep].bTrigOut = 0;
			mTab[seq].prog[stepStep].bTrigIn=0;
			mTab[seq].prog[stepStep].bOut			= 1;

			mTab[seq].prog[stepStep].bStartPhaseEnable= 0;
			mTab[seq].prog[stepStep].nStartPhase =0;
			mTab[seq].prog[stepStep].bStartPhasePriority =0;

			mTab[seq].prog[stepStep].bEndPhaseEnable =0;
			mTab[seq].prog[stepStep].nEndPhase =0;


			endStep = stepStep;

			int loopNum;
			loopNum = TTestCond.Ripple[seq].nRepeat;

			jump[repStep].from=jumpFromStep;
			jump[repStep].dest=staStep;
			jump[repStep].num=loopNum-1;


			mTab[seq].loopNum = loopNum;
			mTab[seq].jumpFrom = jump[repStep].from;
			mTab[seq].jumpDest = jump[repStep].dest;

			repStep+=1;
		}



		/**********************
		 *427モードエディット関数
		 **********************/

		public void progEdit427(out int startStep, out int endStep, DoWorkEventArgs e) {
			// Builds the 427-mode program inline rather than through helper methods. It uses the
			// same stop check, step-0 handling, upload loop and jump upload as progEdit417, but
			// sends five extra commands per step for phase angles and per-phase voltages.
			int i=0;
			int num=-1;		//取得時に使用するシーケンス番号
			string str="";
			double dRipUb;
			double dFreq;
			int staBank=0;	//参照バンクのスタート

			startStep = staBank;
			endStep =0;



			//処理時間記録用
			int stime = getNowTime();

			dispSend();
			//接続確認
			string strIO=io.sWrPcr("PROG:EXEC?");

			if (strIO.IndexOf("STOP")<0){
				str= uni.warnRunning + "     ";
				dlg = new FormDialog("Warning", str, 0, getCenter());
				dlg.ShowDialog();
				return;
			}


			initProg();
			initRepeat();
			initExecList();
			
			//全ての最初のバンク
			int idx;
			int staStep=0;


			idx=0;
			// Frequency and voltage come from slot 4 of the nominal arrays, where 417 mode uses
			// frequency slot 3.
			dFreq = TTestCond.dNomFreq[4];
			dRipUb = TTestCond.dNomVolt[4];
			
			for(i=0;i<10;i++){	//シーケンスを読んで一つずつ処理する
				if ( aCheckSeq[i] && num<0 ) {	
					num=i;
					firstStep.bFreqRamp	= 0;
					firstStep.dFreq 		= dFreq;

					firstStep.bAcvRamp 	= 0;
					firstStep.dAcv 			= dRipUb;

					firstStep.bDcvRamp 	  = 0;
					firstStep.dDcv 	  	= 0.0;

					// Step 0 lasts one period less 0.2 ms; at 50 Hz that is 0.02 − 0.0002 = 0.0198
					// s.
					firstStep.dTime 		= 1.0/dFreq-0.0002;

					firstStep.nBank 		= idx;

					firstStep.bStatusOut  =0;
					firstStep.bTrigOut=0;
					firstStep.bTrigIn=0;

					firstStep.bOut			= 1;

					setFirstStep(TTestCond.Unbalance[i], ref firstStep);

					// These lines run after setFirstStep, so step 0 always ends with 120°/240°
					// angles and all three levels at the nominal voltage.
					firstStep.nAngleAB	= 120;
					firstStep.nAngleAC 	= 240;
					firstStep.dLevelUa	= dRipUb;
					firstStep.dLevelUb	= dRipUb;
					firstStep.dLevelUc	= dRipUb;


					staStep = 0;
					staBank+=1;

					startStep = staStep;


					break;

				}

			}

			
			// As in 417 mode, sequence steps start at 1 after step 0.
			staStep=staBank;
			
			int repStep= 0;

			// Each checked sequence gets one duration step and an optional interval step. This
			// loop does not check for cancellation.
			for(i=num;i<10;i++){
				
				if ( aCheckSeq[i] ) {

					mTab[i].prog[staStep].bFreqRamp	= 0;
					mTab[i].prog[staStep].dFreq 		= dFreq;

					mTab[i].prog[staStep].bAcvRamp 	= 0;
					mTab[i].prog[staStep].dAcv 			= dRipUb;

					mTab[i].prog[staStep].bDcvRamp 	     = 0;
					mTab[i].prog[staStep].dDcv 	  	= 0.0;

					mTab[i].prog[staStep].dTime 		= TTestCond.Unbalance[i].dDuration;

					// Every 427 step refers to bank idx, which is 0.
					mTab[i].prog[staStep].nBank 		= idx;

					mTab[i].prog[staStep].bStatusOut  =0;
					mTab[i].prog[staStep].bTrigOut = boolToInt(TTestCond.Unbalance[i].bTrg[0]);
					mTab[i].prog[staStep].bTrigIn=0;

					mTab[i].prog[staStep].bOut			= 1;

					// setDuration runs after the common fields are filled, so any field it sets
					// overrides the values above.
					setDuration(dRipUb,TTestCond.Unbalance[i], ref mTab[i].prog[staStep]);


					//インターバル
					if (0.0 < TTestCond.Unbalance[i].dInterval){

						// The interval step is added for any dInterval above 0, unlike the 0.0001
						// s threshold in 417 mode.
						staStep+=1;

						mTab[i].prog[staStep].bFreqRamp	= 0;
						mTab[i].prog[staStep].dFreq 		= dFreq;

						mTab[i].prog[staStep].bAcvRamp 	= 0;
						mTab[i].prog[staStep].dAcv 			= dRipUb;

						mTab[i].prog[staStep].bDcvRamp 	     = 0;
						mTab[i].prog[staStep].dDcv 	  	= 0.0;

						mTab[i].prog[staStep].dTime 		= TTestCond.Unbalance[i].dInterval;

						mTab[i].prog[staStep].nBank 		= idx;

						mTab[i].prog[staStep].bStatusOut  =0;
						mTab[i].prog[staStep].bTrigOut = boolToInt(TTestCond.Unbalance[i].bTrg[1]);
						mTab[i].prog[staStep].bTrigIn=0;
						mTab[i].prog[staStep].bOut			= 1;

						// The angles and levels after setInterval are set to balanced values
						// whatever setInterval wrote to them.
						setInterval(TTestCond.Unbalance[i], ref mTab[i].prog[staStep]);

						mTab[i].prog[staStep].nAngleAB	= 120;
						mTab[i].prog[staStep].nAngleAC 	= 240;	
						mTab[i].prog[staStep].dLevelUa	=dRipUb;
						mTab[i].prog[staStep].dLevelUb	=dRipUb;
						mTab[i].prog[staStep].dLevelUc	=dRipUb;

					}
					
					endStep=staStep;

					int loopNum;
					loopNum = TTestCond.Unbalance[i].nRepeat;

					// The whole block repeats, from staBank to its last step. Example: with a
					// duration step at 1, an interval at 2 and nRepeat 3, the jump goes from 2 to
					// 1 with count 2, and the next sequence starts at 3.
					jump[repStep].from=endStep;
					jump[repStep].dest=staBank;
					jump[repStep].num=loopNum-1;


					mTab[i].loopNum = loopNum;
					mTab[i].jumpFrom = jump[repStep].from;
					mTab[i].jumpDest = jump[repStep].dest;

					repStep+=1;

					staBank = endStep+1;
					staStep=staBank;
				}
				
			}


			string strWrite="";

			io.wtPcr("*CLS");

			//プログラムをエディットバッファからクリア
			io.wtPcr("PROG:CLE");


			//過渡テストを実行するかしないかを決定するパラメータを現時点の値で確定
			getLimitValue();

			// The progress state resets here, just before the upload, because progress in this
			// mode is advanced per sequence during sending.
			seqCmp = 0f;
			FormMain.Prog prog;
			for (i=num;i<10;i++){
				for (staStep=startStep; staStep<=endStep; staStep++){
						
				  	// 処理中断の確認。
					if(backgroundSend.CancellationPending){
						// キャンセル時の処理コード
						e.Cancel = true;
						return;
					}
					if ( i==num && staStep==startStep ) {
						prog = firstStep;
					} else {
						prog = mTab[i].prog[staStep];
					}

					if (prog.bOut>=0){
						strWrite= this.createProgCmd("PROG:EDIT", prog, staStep);
						io.wtPcr(strWrite);

						strWrite= this.createProgCmd("PROG:EDIT:PHAS:STAR", prog, staStep);
						io.wtPcr(strWrite);

						strWrite= this.createProgCmd("PROG:EDIT:PHAS:STOP", prog, staStep);
						io.wtPcr(strWrite);

						// Besides the three commands used in 417 mode, each step also sends the UV
						// and UW phase angles and the three phase voltages.
						strWrite= this.createProgCmd("PROG:EDIT:PHAS:UV", prog, staStep);
						io.wtPcr(strWrite);

						strWrite= this.createProgCmd("PROG:EDIT:PHAS:UW", prog, staStep);
						io.wtPcr(strWrite);

						strWrite= this.createProgCmd("PROG:EDIT:VOLT1", prog, staStep);
						io.wtPcr(strWrite);

						strWrite= this.createProgCmd("PROG:EDIT:VOLT2", prog, staStep);
						io.wtPcr(strWrite);

						strWrite= this.createProgCmd("PROG:EDIT:VOLT3", prog, staStep);
						io.wtPcr(strWrite);

						// With startStep 0 the error state is read at steps 4, 9, 14 and so on,
						// twice as often as in 417 mode.
						if  ((startStep+staStep +1) % 5 <1){

							//5ステップごとにエラーをチェック
							bErr = io.err()!=0;

						}
						dRipUb = TTestCond.dNomVolt[4];
						string[] tmpParseArray = this.getRefPhaseString(TTestCond.Unbalance[i]);

						// Exec-list line fields: step, sequence number, reference start and end
						// phase, the three voltages and two angles each followed by their
						// getRefPhaseString text in parentheses, then duration, interval and
						// repeat count.
						strWrite="{0}:{1}:{2}:{3}:{4}:{5}:{6}:{7}:{8}:{9}:{10}:{11}";
					
						strWrite = string.Format(
													strWrite,staStep,
													(i+1),
													TTestCond.Unbalance[i].combo427RefStartPhase.ToString("f3"),
													TTestCond.Unbalance[i].combo427RefEndPhase.ToString("f3"),
													TTestCond.Unbalance[i].dUa.ToString("f1")+"(" + tmpParseArray[0] + ")",
													TTestCond.Unbalance[i].dUb.ToString("f1")+"(" + tmpParseArray[1] + ")",
													TTestCond.Unbalance[i].dUc.ToString("f1")+"(" + tmpParseArray[2] + ")",
													TTestCond.Unbalance[i].nAngleAB.ToString()+"(" + tmpParseArray[3] + ")",
													TTestCond.Unbalance[i].nAngleAC.ToString()+"(" + tmpParseArray[4] + ")",
													TTestCond.Unbalance[i].dDuration.ToString("f3"),
													TTestCond.Unbalance[i].dInterval.ToString("f3"),
													TTestCond.Unbalance[i].nRepeat.ToString()
												  );

						setExecList(strWrite);
					}

				}

				// Progress advances once per checked sequence, after all its steps have been sent.
				if ( aCheckSeq[i] ) {
					updateProgressBar(i==num);
				}
			}
			// ジャンプの設定数だけ実行
			for (i=0;i<this.jump.Length;i++){
				if (jump[i].from<0) break;
				if (jump[i].num>0){
					strWrite="PROG:EDIT:JUMP {0},{1},{2},{3}";					
					strWrite=string.Format(strWrite,jump[i].from,1,jump[i].dest,jump[i].num);

					io.wtPcr(strWrite);
				}
			}
			bErr= this.io.err()!=0;

			this.lossRunTime+=getElapse(stime);
		}


	}
}
