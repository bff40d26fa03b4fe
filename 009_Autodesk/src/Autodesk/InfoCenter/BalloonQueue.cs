/*
 * Keeps a queue of info balloons for a toolbar and shows them one at a time. Add enqueues a
 * balloon only if it is not already queued. ShowBalloons shows the head balloon if it is hidden,
 * places it against the toolbar and wires its close events. When a balloon closes,
 * OnBalloonDisappear removes it and shows the next one. A user close suppresses showing for five
 * minutes, during which ShowBalloon drops balloons instead of showing them.
 */
using System;
using System.Collections;

namespace Autodesk.InfoCenter
{
	internal class BalloonQueue
	{
		private ArrayList mBalloons;
		private InfoToolbar mToolbar;
		/// <summary>
		/// Set by OnUserCloseBalloon and cleared by the timer tick in UnSuppressInFive.
		/// </summary>
		public bool mSuppressShow;
		public BalloonQueue(InfoToolbar toolbar)
		{
			mBalloons = new ArrayList();
			mToolbar = toolbar;
		}
		
		public void Add(InfoBalloon bln)
		{
			lock( mBalloons )
			{
                if (bln == null || mBalloons == null)
                {
                    return;
                }
				if(!mBalloons.Contains(bln))
				{
					mBalloons.Add(bln);
				}
			}
		}

        public void CleanUp()
        {
            if (mBalloons == null)
            {
                return;
            }
            lock (mBalloons)
            {
                foreach (InfoBalloon b in mBalloons)
                {
                    if (b != null && b.Visible)
                    {
                        // Unhooked before Close so the close does not run OnBalloonDisappear,
                        // which would remove from mBalloons while this loop is iterating it.
                        b.FormClosed -= new System.Windows.Forms.FormClosedEventHandler(OnBalloonDisappear);
                        b.Close();
                        mToolbar.CloseBalloons -= new EventHandler<EventArgs>(b.CloseBalloon);
                    }
                }
                mBalloons.Clear();
            }
        }

		public void OnUserCloseBalloon(InfoBalloon bln)
		{
			mSuppressShow = true;
			mToolbar.CloseBalloons -= new EventHandler<EventArgs>(bln.CloseBalloon);
			System.Windows.Forms.Timer tmr = new System.Windows.Forms.Timer();
			// 5*60*1000 = 300000 ms, so suppression lasts five minutes.
			tmr.Interval = 5*60*1000;
            tmr.Tick += new EventHandler(UnSuppressInFive);
			tmr.Start();
		}
		private void UnSuppressInFive(Object sender, EventArgs e)
		{
			mSuppressShow = false;
			System.Windows.Forms.Timer tmr = sender as System.Windows.Forms.Timer;
			if(tmr == null)
			{
				return;
			}
			// Stopping the timer makes the unsuppress happen on one tick only.
			tmr.Stop();
		}
		public void OnBalloonDisappear(Object sender,EventArgs e)
		{
			InfoBalloon bln = sender as InfoBalloon;
            if (mBalloons == null || mBalloons.Count == 0 || bln == null)
            {
                return;
            }
			if(mBalloons.Contains(bln))
			{
				mToolbar.CloseBalloons -= new EventHandler<EventArgs>(bln.CloseBalloon);
		        mBalloons.Remove(bln);
			}
			// Advances the queue to the new head balloon.
			ShowBalloons();
		}

		public void ShowBalloons()
		{
			InfoBalloon bln;
			lock(mBalloons)
			{
				if(mBalloons == null || mBalloons.Count == 0)
				{
					return;
				}
				// Only the head is shown; later balloons wait until it closes.
				bln = mBalloons[0] as InfoBalloon;
			}
			if(!bln.Visible)
			{
				ShowBalloon(bln);
			}
		}
		private void ShowBalloon(InfoBalloon bln)
		{
			if(mToolbar == null)
			{
				return;
			}
			if(mSuppressShow)
			{
				// A suppressed balloon is discarded, not kept for later.
				mBalloons.Remove(bln);
				return;
			}
            try
            {
                System.Drawing.Point ptTool = new System.Drawing.Point(0, 0);
                bln.ReSetAttribute(mToolbar.Width, mToolbar.Controls[1].Left, mToolbar.Controls[1].Width, mToolbar.Height);

                System.Drawing.Point ptBln = bln.PointToClient(ptTool);
                System.Drawing.Point ptToolScr = mToolbar.PointToScreen(ptTool);
                System.Drawing.Point ptBlnScr = new System.Drawing.Point(ptToolScr.X + ptBln.X, ptToolScr.Y + ptBln.Y);
                // Shifts right by toolbar width minus balloon width, so 300 and 200 give +100,
                // lining up the right edges.
                ptBlnScr.X = ptBlnScr.X + mToolbar.Width - bln.Width;
                bln.Location = ptBlnScr;

                bln.FormClosed += new System.Windows.Forms.FormClosedEventHandler(OnBalloonDisappear);
                bln.mClickClose += new BalloonClickedCloseEventHandler(OnUserCloseBalloon);
                mToolbar.CloseBalloons += new EventHandler<EventArgs>(bln.CloseBalloon);
                if (PaletteMgr.mManager != null)
                {
                    bln.mUpdateFav += new LinkItemTailClickedEventHandler(PaletteMgr.mManager.UpdateFavorites);
                }
                bln.ShowMe();
            }
            catch (Exception)
            { }
		}
	}
}
