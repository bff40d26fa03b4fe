using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Windows.Threading;

namespace Autodesk.InfoCenter
{
    /// <summary>
    /// Queued data for one balloon. The manager builds the window from it when the balloon's turn
    /// comes.
    /// </summary>
    internal class BalloonInfo
    {
        private ResultItem mItem;
        private LinkItemTailClickedEventHandler mUpdateFav;
        private int mDisplaySecs = 2;
        private float mTrans = 1;

        /// <summary>
        /// A displaySecs or trans passed here overrides the field defaults of 2 seconds and 1.
        /// </summary>
        public BalloonInfo(ResultItem item, int displaySecs, float trans, LinkItemTailClickedEventHandler updateHandler)
        {
            mItem = item;
            mDisplaySecs = displaySecs;
            mTrans = trans;
            mUpdateFav = updateHandler;
        }

        public ResultItem ResultItem
        {
            get { return mItem; }
            set { mItem = value; }
        }

        public int DisplaySeconds
        {
            get { return mDisplaySecs; }
            set { mDisplaySecs = value; }
        }

        public float Transparency
        {
            get { return mTrans; }
            set { mTrans = value; }
        }

        public LinkItemTailClickedEventHandler UpdateHandler
        {
            get { return mUpdateFav; }
            set { mUpdateFav = value; }
        }
    }

    /// <summary>
    ///  This balloon Mgr help the balloons always show in the correct place
    ///  1. the callout of the balloon will floow the toolbar location
    ///  2. the balloons are shown one after another, with next and previous navigation
    /// </summary>
    internal class BalloonMgr
    {
        //BalloonMgr Factory
        private static BalloonMgr mBlnMgr; 

        //set when the user closed a balloon, no more balloons are shown until cleanup
        public bool mUserCloseBln = false;

        /// <summary>
        /// Single toolbar that every balloon is placed against. It is set once by the first
        /// GetBalloonManager call.
        /// </summary>
        private InfoToolbar mToolbar;

        private ArrayList mBalloons; //store info, not the balloon
        private int mCurrentShowBlnIdx = 0;
        private InfoBalloon mCurrentBln;

        /// <summary>
        /// Only the first caller's toolbar is kept. Later calls return the same manager and ignore
        /// their argument.
        /// </summary>
        public static BalloonMgr GetBalloonManager(InfoToolbar toolbar)
        {
            if (mBlnMgr == null)
            {
                mBlnMgr = new BalloonMgr(toolbar);
            }
            return mBlnMgr;

        }
        
        /// <summary>
        /// add a balloon info into the balloon manager
        /// </summary>
        public bool Add(BalloonInfo blnInfo)
        {
            //We can only work on the UI thread
            if (mToolbar != null && mToolbar.InvokeRequired)
            {
                return false;
            }

            // Add may also run before or after CleanUp, so the list is recreated here if missing.
            if (mBalloons == null)
            {
                mBalloons = new ArrayList();
            }

            // A duplicate is an entry with the same Category, Group and Title. Duplicates are
            // rejected with false, not replaced.
            if (IsBalloonInfoExisted(blnInfo))
            {
                return false;
            }

            mBalloons.Add(blnInfo);
            return true;
        }

        /// <summary>
        /// clean up the balloon mgr
        /// </summary>
        public bool CleanUp()
        {
            //We can only work on the UI thread
            if (mToolbar != null && mToolbar.InvokeRequired)
            {
                return false;
            }

            // A hidden current balloon is left as is; only a visible one is closed here.
            if (mCurrentBln != null && mCurrentBln.Visible)
            {
                mCurrentBln.Close();
                mCurrentBln = null;
            }
            // Resetting the index and mUserCloseBln lets the next ShowBalloons start again from
            // the first entry.
            mCurrentShowBlnIdx = 0;
            mUserCloseBln = false;
            mBalloons.Clear();
            return true;
        }

        /// <summary>
        /// Let the balloon mgr show the balloons in the balloon array
        /// </summary>
        public bool ShowBalloons()
        {
            // An index below zero after Previous on the first balloon, or at Count after Next on
            // the last, simply shows nothing.
            if (mToolbar == null || //toolbar not initialized
                mUserCloseBln == true || //user closed balloon before
                mBalloons == null || //no balloon data
                mCurrentShowBlnIdx < 0 || //index out, not init
                mCurrentShowBlnIdx >= mBalloons.Count) //index out, index shoud be less than count
            {
                return false;
            }

            //We can only work on the UI thread
            if (mToolbar.InvokeRequired == true)
            {
                return false;
            }

            //make sure the toolbar is visible
            if (mToolbar.Visible == false)
            {
                return false;
            }

            BalloonInfo blnInfo = mBalloons[mCurrentShowBlnIdx] as BalloonInfo;
            if (blnInfo == null)
            {
                return false;
            }

            // Only one balloon is on screen at a time; a call while one is visible does nothing.
            if (mCurrentBln != null)
            {
                if (mCurrentBln.Visible == true)
                {
                    return false;
                }
            }

            mCurrentBln = new InfoBalloon(blnInfo.ResultItem,0, 0, blnInfo.DisplaySeconds, blnInfo.Transparency);

            Point inToolbarLoc = new Point(0, 0);
            // Sizes the balloon so its callout lines up with the toolbar's second control. The
            // toolbar must have at least two controls.
            mCurrentBln.ReSetAttribute(mToolbar.Width, mToolbar.Controls[1].Left, mToolbar.Controls[1].Width, mToolbar.Height);
            mCurrentBln.Location = inToolbarLoc;

            //get the toolbar's screen location
            Point InOfficeScreenLoc = mToolbar.PointToScreen(inToolbarLoc);
            // Right-aligns the balloon with the toolbar's right edge, level with its top.
            Point loc = new Point(InOfficeScreenLoc.X + mToolbar.Width - mCurrentBln.Width, InOfficeScreenLoc.Y);
            Point bottomRight = mToolbar.PointToScreen(new Point(InfoToolbar.INFO_TOOLBAR_WIDTH, mToolbar.Bottom));
            mCurrentBln.Location = loc;

            Point rightTop = new Point(loc.X + mCurrentBln.Width, loc.Y);
            //if the balloon window bound is out of screen, change the balloon to the other size

            if (!Screen.GetWorkingArea(loc).Contains(rightTop))
            {
                // When the right edge would leave the working area, the balloon is widened to the
                // maximum toolbar width. The callout offset is shifted by the same width
                // difference, and the right edge is aligned to the screen point at
                // INFO_TOOLBAR_WIDTH.
                int diff = InfoToolbar.INFO_TOOLBAR_WIDTH_MAX - InfoToolbar.INFO_TOOLBAR_WIDTH;
                mCurrentBln.ReSetAttribute(InfoToolbar.INFO_TOOLBAR_WIDTH_MAX, mToolbar.Controls[1].Left + diff, mToolbar.Controls[1].Width, mToolbar.Height);
                loc.X = bottomRight.X - mCurrentBln.Width;
                mCurrentBln.Location = loc;
            }


            // Events              
            mCurrentBln.mNaturalDisappear += new EventHandler(OnBalloonDisappear);
            // A balloon closed by the user ends the whole sequence.
            mCurrentBln.mClickClose += new BalloonClickedCloseEventHandler(OnUserCloseBalloon);
            mCurrentBln.mGoNextBln += new EventHandler(OnGoNext);
            mCurrentBln.mGoPrevBln += new EventHandler(OnGoPrevious);


            // Shown position is 1-based, so index 0 of 3 displays as 1 of 3.
            mCurrentBln.BalloonIdx = mCurrentShowBlnIdx + 1;
            mCurrentBln.BalloonCount = mBalloons.Count;

            //to close balloons when close infotoolbar        
            mToolbar.CloseBalloons += new EventHandler<EventArgs>(mCurrentBln.CloseBalloon);
            
            if (PaletteMgr.mManager != null)
            {
                // Favorites updates from the balloon go to the palette manager only if one exists
                // when the balloon is created.
                mCurrentBln.mUpdateFav += new LinkItemTailClickedEventHandler(PaletteMgr.mManager.UpdateFavorites);
            }           

            // Show
            mCurrentBln.ShowMe();


            return true;
        }

        #region help functions

        /// <summary>
        /// construct function, init the balloon list and the mToolbar object
        /// </summary>
        private BalloonMgr(InfoToolbar toolbar)
        {
            mBalloons = new ArrayList();
            mToolbar = toolbar;
        }

        private void OnUserCloseBalloon(InfoBalloon bln)
        {
            // The flag is set before CleanUp, but CleanUp clears it again, so balloons added later
            // can still show.
            mUserCloseBln = true;

            // Cleanup balloon manager once balloon close

            CleanUp();
        }

        private void OnBalloonDisappear(object sender, EventArgs e)
        {
            if (mBalloons == null || mBalloons.Count == 0)
            {
                return;
            }

            //change the balloon list and show next balloon
            mCurrentShowBlnIdx++;
            // After the last balloon the queue is emptied. The ShowBalloons call below then finds
            // the index out of range and returns false.
            if (mCurrentShowBlnIdx >= mBalloons.Count)
            {
                CleanUp();
            }

            ShowBalloons();
        }

        private void OnGoNext(object sender, EventArgs e)
        {
            InfoBalloon bln = sender as InfoBalloon;
            if (bln == null)
            {
                return;
            }

            // The current balloon is closed first; otherwise ShowBalloons would see it visible and
            // refuse.
            bln.CloseNow();
            mCurrentShowBlnIdx++;
            ShowBalloons();
        }

        private void OnGoPrevious(object sender, EventArgs e)
        {
            InfoBalloon bln = sender as InfoBalloon;
            if (bln == null)
            {
                return;
            }

            bln.CloseNow();
            // There is no lower bound here; at index 0 this goes to -1 and ShowBalloons returns
            // false.
            mCurrentShowBlnIdx--;
            ShowBalloons();
        }

        private bool IsBalloonInfoExisted(BalloonInfo blnInfo)
        {
            // A null item or a null ResultItem never counts as a duplicate.
            if (mBalloons == null || mBalloons.Count == 0 || blnInfo == null || blnInfo.ResultItem == null)
            {
                return false;
            }

            for (int i = 0; i < mBalloons.Count; i++ )
            {
                BalloonInfo tempInfo = mBalloons[i] as BalloonInfo;
                if (tempInfo != null && tempInfo.ResultItem.Category == blnInfo.ResultItem.Category && tempInfo.ResultItem.Group == blnInfo.ResultItem.Group && 
                    tempInfo.ResultItem.Title == blnInfo.ResultItem.Title)
                {
                    return true;
                }
            }
            return false;
        }
	    #endregion

        /// <summary>
        /// Dynamic get balloon count, returns 1 if there is no balloon list
        /// </summary>
        internal int DynamicGetBalloonCount 
        { 
            get
            {
                if (mBalloons != null)
                {
                    return mBalloons.Count;
                }

                // With no list this reports 1, not 0.
                return 1; 
            }
        }
    }
}
