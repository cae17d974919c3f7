/*
 * Decides whether to show an expiry reminder and builds the side panels for each product on the
 * main form. DisplayMessage checks each licensed product that is not permanently registered, and
 * then the content filter subscription. For each one it compares the days left reported by
 * clsRegistration with a threshold stored by an earlier call through GetRegDisplayMessage and
 * SetRegDisplayMessage, and it moves that threshold forward so the same reminder step is not
 * reported twice. FillTempProductPanels puts product panels into empty child FlowLayoutPanels of
 * flpMainPanel and tags each slot with a number; checkPanel searches for that number so a product
 * is placed only once. CheckSolutionInstalled uses the same tag numbers to pick a plugin check,
 * and APSolutionPanel builds the panel placed under tag 3. Each method catches and logs exceptions
 * with clsLogToFile rather than rethrowing them.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Microsoft.Win32;
using System.Runtime.InteropServices;
using System.Drawing;

namespace BelreRix
{
    public partial class frmMain : Form
    {
        #region Methods
        /// <summary>
        /// Determines whether to display the expiration message
        /// </summary>
        /// <returns>
        /// True - Display message
        /// False - Dont display message
        /// </returns>
        private bool DisplayMessage()
        {
            // All five blocks below share this result and may overwrite it. The value returned is
            // whatever the last block that ran left behind, not an OR of all of them, so a true
            // set by one product can be turned back to false by a later block's false branch or by
            // its CheckSolutionInRegistry test.
            bool blnRet = false;
            // Days left for the product or subscription being checked. Every block reuses it and
            // reloads it before using it.
            int iDaysConsole;
            // Threshold stored by an earlier call for the current index. A value of 0 means
            // nothing has been stored yet and selects the first-call branch of each block.
            int iRet;
            // Stored threshold minus days left. A negative value, which happens when days left has
            // grown, matches no branch and leaves both the result and the store unchanged.
            int iModulus = 0;
            // Next threshold to store. It is found by rounding days left up to the next multiple
            // of 10 or 5 with integer division, for example (23 / 5) * 5 + 5 = 25.
            int iRemainder = 0;

            // Both helpers are created inside the try, so a failure in either constructor is
            // logged like any other error and the method returns false.
            CWPluginManager clsPluginMgr = null;
            clsRegistration clsReg = null;

            try
            {
                clsPluginMgr = new CWPluginManager();
                clsReg = new clsRegistration();

                //Check all the plugins installed.
                if (clsPluginMgr.AddinCount() > 0)
                {
                    // The AP block uses index 0 for days left, for the permanent-registration test
                    // and for the stored threshold. A product that is permanently registered skips
                    // the block and leaves the result as it was.
                    if (clsPluginMgr.CheckAPPluggin() == 1 && clsReg.CheckPermanentRegistration(0) == false) //AP
                    {                        
                        //Gets whats available
                        iDaysConsole = Convert.ToInt32(clsReg.getDaysLeft(0));

                        //Gets whats in the registry (stored)
                        iRet = Convert.ToInt32(GetRegDisplayMessage(0));

                        //-------------------------------
                        //Check Disaplay Message variable
                        //-------------------------------
                        if (iRet == 0)
                        {
                            // First call for this index with days still left. Any multiple of 7
                            // reports; other counts are rounded up and report only when they are
                            // fewer than 5 days below the next multiple of 10.
                            if (iDaysConsole > 0)
                            {
                                // Example: 14 days gives 14 % 7 = 0, so the message shows and 13
                                // is stored. The stored value is no longer 0, so the next call
                                // takes the gap-based branch instead of this one.
                                if (iDaysConsole % 7 == 0)
                                {
                                    blnRet = true;
                                    SetRegDisplayMessage(0, iDaysConsole - 1);
                                }
                                else
                                {
                                    //Get the number just above it
                                    iRemainder = (iDaysConsole / 10) * 10 + 10;
                                    // Example: 23 days gives 23 % 7 = 2 and a next ten of 30, and
                                    // 30 - 23 = 7 > 5, so 25 is stored without a message. With 25
                                    // days the gap is exactly 5, so 25 is stored as it is and no
                                    // message shows.
                                    if ((iRemainder - iDaysConsole) > 5)
                                    {
                                        //Get the number just above iDaysRemaining
                                        iRemainder = (iDaysConsole / 5) * 5 + 5;
                                        SetRegDisplayMessage(0, iRemainder);
                                    }
                                    else if ((iRemainder - iDaysConsole) == 5)
                                    {
                                        //Dont display but set to current value
                                        SetRegDisplayMessage(0, iDaysConsole);
                                    }
                                    else if ((iRemainder - iDaysConsole) < 5)
                                    {
                                        // Example: 27 days gives 27 % 7 = 6 and 30 - 27 = 3 < 5,
                                        // so the message shows and 30 is stored. A stored 30 is
                                        // handled by its own rule in the gap branch below.
                                        blnRet = true;
                                        SetRegDisplayMessage(0, iRemainder);                                        
                                    }
                                }
                            }
                            else if (iDaysConsole <= 0)
                            {
                                // Already at zero or below on a first call, so set the result and
                                // store days left. Storing 0 keeps the next call on this
                                // first-call branch, so it reports again on every call until the
                                // count changes.
                                blnRet = true;
                                SetRegDisplayMessage(0, iDaysConsole);
                            }
                        }
                        else if(iDaysConsole == 0 || iDaysConsole == 1 || iDaysConsole == 2 || iDaysConsole ==3 || iDaysConsole == 5)
                        {
                            // Countdown days 0, 1, 2, 3 and 5 with a threshold already stored. The
                            // message shows once for each distinct day, because storing the day
                            // makes a repeat call with the same count fail the inequality.
                            if (iRet != iDaysConsole)
                            {
                                blnRet = true;
                                SetRegDisplayMessage(0, iDaysConsole);
                            }
                        }
                        else
                        {
                            // A threshold was stored earlier and today is not a countdown day. The
                            // rules below look only at how far days left has fallen below it.
                            iModulus = iRet - iDaysConsole;

                            // More than 5 days have passed below the stored threshold.
                            if (iModulus > 5)
                            {
                                // A stored 30 comes from the round-up-to-ten step, and it reports
                                // only once days left has fallen 10 or more below it. A gap of 6
                                // to 9 from 30 leaves the result and the store unchanged.
                                if (iRet == 30)
                                {
                                    if (iModulus > 10)
                                    {
                                        blnRet = true;
                                        // Example: stored 30 and 18 days left give a gap of 12,
                                        // which is over 10. The message shows and (18 / 10) * 10 +
                                        // 10 = 20 is stored.
                                        iRemainder = (iDaysConsole / 10) * 10 + 10;
                                        SetRegDisplayMessage(0, iRemainder);
                                    }
                                    else if (iModulus == 10)
                                    {
                                        blnRet = true;
                                        // Example: stored 30 and 20 days left give a gap of
                                        // exactly 10. The message shows and 20 is stored.
                                        SetRegDisplayMessage(0, iDaysConsole);
                                    }
                                }
                                else
                                {
                                    // Any other stored value more than 5 above days left reports
                                    // and moves the threshold to the next multiple of 5 above days
                                    // left. Example: stored 25 and 18 left, so the message shows
                                    // and 15 + 5 = 20 is stored.
                                    blnRet = true;
                                    //Get the number just above it
                                    iRemainder = (iDaysConsole / 5) * 5 + 5;
                                    SetRegDisplayMessage(0, iRemainder);
                                }
                            }
                            else if (iModulus == 5)
                            {
                                // A gap of exactly 5 reports and stores days left, for example
                                // stored 20 and 15 left stores 15. A stored 21 is the exception
                                // and only clears the result. Gaps of 1 to 4 do nothing.
                                if (iRet != 21)
                                {
                                    blnRet = true;
                                    SetRegDisplayMessage(0, iDaysConsole);
                                }
                                else
                                {
                                    blnRet = false;
                                }
                            }
                        }

                        // Even when a reminder step was reached, the result is forced to false if
                        // index 0 has no solution entry in the registry. This also clears a true
                        // set by nothing in this block.
                        if (clsReg.CheckSolutionInRegistry(0) == false)
                            blnRet = false;
                    }

                    // The BC block follows the same schedule as the AP block and uses index 1 for
                    // registration, days left and the stored threshold.
                    if (clsPluginMgr.CheckBCPluggin() == 1 && clsReg.CheckPermanentRegistration(1) == false) //BC
                    {
                        //Gets whats available
                        iDaysConsole = Convert.ToInt32(clsReg.getDaysLeft(1));

                        //Gets whats in the registry (stored)
                        iRet = Convert.ToInt32(GetRegDisplayMessage(1));

                        // The first-call rounding is the same as in the AP block: report on
                        // multiples of 7, otherwise report only within 5 days below the next
                        // multiple of 10.
                        if (iRet == 0)
                        {
                            if (iDaysConsole > 0)
                            {
                                if (iDaysConsole % 7 == 0)
                                {
                                    blnRet = true;
                                    // Stores one less than a multiple of 7, for example 21 stores
                                    // 20, so later calls measure their gap from there.
                                    SetRegDisplayMessage(1, iDaysConsole - 1);
                                }
                                else
                                {
                                    //Get the number just above it
                                    iRemainder = (iDaysConsole / 10) * 10 + 10;
                                    if ((iRemainder - iDaysConsole) > 5)
                                    {
                                        //Get the number just above iDaysRemaining
                                        iRemainder = (iDaysConsole / 5) * 5 + 5;
                                        SetRegDisplayMessage(1, iRemainder);
                                    }
                                    else if ((iRemainder - iDaysConsole) == 5)
                                    {
                                        //Dont display but set to current value
                                        SetRegDisplayMessage(1, iDaysConsole);
                                    }
                                    else if ((iRemainder - iDaysConsole) < 5)
                                    {
                                        blnRet = true;
                                        SetRegDisplayMessage(1, iRemainder);
                                    }
                                }
                            }
                            else if (iDaysConsole <= 0)
                            {
                                blnRet = true;
                                SetRegDisplayMessage(1, iDaysConsole);
                            }
                        }
                        else if (iDaysConsole == 0 || iDaysConsole == 1 || iDaysConsole == 2 || iDaysConsole == 3 || iDaysConsole == 5)
                        {
                            // Reports once per distinct countdown day for index 1, exactly as in
                            // the AP block.
                            if (iRet != iDaysConsole)
                            {
                                blnRet = true;
                                SetRegDisplayMessage(1, iDaysConsole);
                            }
                        }
                        else
                        {
                            // The gap rules match index 0: more than 10 below a stored 30, more
                            // than 5 below any other value, or exactly 5 unless the stored value
                            // is 21.
                            iModulus = iRet - iDaysConsole;

                            if (iModulus > 5)
                            {
                                if (iRet == 30)
                                {
                                    if (iModulus > 10)
                                    {
                                        blnRet = true;
                                        iRemainder = (iDaysConsole / 10) * 10 + 10;
                                        SetRegDisplayMessage(1, iRemainder);
                                    }
                                    else if (iModulus == 10)
                                    {
                                        blnRet = true;
                                        SetRegDisplayMessage(1, iDaysConsole);
                                    }
                                }
                                else
                                {
                                    blnRet = true;
                                    //Get the number just above it
                                    iRemainder = (iDaysConsole / 5) * 5 + 5;
                                    SetRegDisplayMessage(1, iRemainder);
                                }
                            }
                            else if (iModulus == 5)
                            {
                                if (iRet != 21)
                                {
                                    blnRet = true;
                                    SetRegDisplayMessage(1, iDaysConsole);
                                }
                                else
                                {
                                    blnRet = false;
                                }
                            }
                        }

                        // If index 1 has no solution entry in the registry, the result becomes
                        // false, whichever branch ran above.
                        if (clsReg.CheckSolutionInRegistry(1) == false)
                            blnRet = false;
                    }

                    // The BR block uses index 2 and runs only if no earlier block threw. The
                    // single catch sits outside all the blocks, so an exception ends the whole
                    // method.
                    if (clsPluginMgr.CheckBRPluggin() == 1 && clsReg.CheckPermanentRegistration(2) == false) //BR
                    {

                        //Gets whats available
                        iDaysConsole = Convert.ToInt32(clsReg.getDaysLeft(2));

                        //Gets whats in the registry (stored)
                        iRet = Convert.ToInt32(GetRegDisplayMessage(2));

                        // First call for index 2, with the same multiple-of-7 and rounding rules
                        // as the AP block.
                        if (iRet == 0)
                        {
                            if (iDaysConsole > 0)
                            {
                                if (iDaysConsole % 7 == 0)
                                {
                                    blnRet = true;
                                    SetRegDisplayMessage(2, iDaysConsole - 1);
                                }
                                else
                                {
                                    //Get the number just above it
                                    iRemainder = (iDaysConsole / 10) * 10 + 10;
                                    if ((iRemainder - iDaysConsole) > 5)
                                    {
                                        //Get the number just above iDaysRemaining
                                        iRemainder = (iDaysConsole / 5) * 5 + 5;
                                        SetRegDisplayMessage(2, iRemainder);
                                    }
                                    else if ((iRemainder - iDaysConsole) == 5)
                                    {
                                        //Dont display but set to current value
                                        SetRegDisplayMessage(2, iDaysConsole);
                                    }
                                    else if ((iRemainder - iDaysConsole) < 5)
                                    {
                                        blnRet = true;
                                        SetRegDisplayMessage(2, iRemainder);
                                    }
                                }
                            }
                            else if (iDaysConsole <= 0)
                            {
                                blnRet = true;
                                SetRegDisplayMessage(2, iDaysConsole);
                            }
                        }
                        else if (iDaysConsole == 0 || iDaysConsole == 1 || iDaysConsole == 2 || iDaysConsole == 3 || iDaysConsole == 5)
                        {
                            // Countdown days for index 2 report once per distinct day.
                            if (iRet != iDaysConsole)
                            {
                                blnRet = true;
                                SetRegDisplayMessage(2, iDaysConsole);
                            }
                        }
                        else
                        {
                            // Gap from the stored index 2 threshold, judged by the same thresholds
                            // of 10, 5 and the value 21 as above.
                            iModulus = iRet - iDaysConsole;

                            if (iModulus > 5)
                            {
                                if (iRet == 30)
                                {
                                    if (iModulus > 10)
                                    {
                                        blnRet = true;
                                        iRemainder = (iDaysConsole / 10) * 10 + 10;
                                        SetRegDisplayMessage(2, iRemainder);
                                    }
                                    else if (iModulus == 10)
                                    {
                                        blnRet = true;
                                        SetRegDisplayMessage(2, iDaysConsole);
                                    }
                                }
                                else
                                {
                                    blnRet = true;
                                    //Get the number just above it
                                    iRemainder = (iDaysConsole / 5) * 5 + 5;
                                    SetRegDisplayMessage(2, iRemainder);
                                }
                            }
                            else if (iModulus == 5)
                            {
                                if (iRet != 21)
                                {
                                    blnRet = true;
                                    SetRegDisplayMessage(2, iDaysConsole);
                                }
                                else
                                {
                                    blnRet = false;
                                }
                            }
                        }

                        // If index 2 has no solution entry in the registry, the result becomes
                        // false.
                        if (clsReg.CheckSolutionInRegistry(2) == false)
                            blnRet = false;
                    }

                    
                    // The PM block uses index 3 and is the last product block. Its outcome can
                    // still be overwritten by the content filter block that follows.
                    if (clsPluginMgr.CheckPMPluggin() == 1 && clsReg.CheckPermanentRegistration(3) == false) //PM
                    {

                        //Gets whats available
                        iDaysConsole = Convert.ToInt32(clsReg.getDaysLeft(3));

                        //Gets whats in the registry (stored)
                        iRet = Convert.ToInt32(GetRegDisplayMessage(3));

                        // First call for index 3, with the same rounding as the other product
                        // blocks.
                        if (iRet == 0)
                        {
                            if (iDaysConsole > 0)
                            {
                                if (iDaysConsole % 7 == 0)
                                {
                                    blnRet = true;
                                    SetRegDisplayMessage(3, iDaysConsole - 1);
                                }
                                else
                                {
                                    //Get the number just above it
                                    iRemainder = (iDaysConsole / 10) * 10 + 10;
                                    if ((iRemainder - iDaysConsole) > 5)
                                    {
                                        //Get the number just above iDaysRemaining
                                        iRemainder = (iDaysConsole / 5) * 5 + 5;
                                        SetRegDisplayMessage(3, iRemainder);
                                    }
                                    else if ((iRemainder - iDaysConsole) == 5)
                                    {
                                        //Dont display but set to current value
                                        SetRegDisplayMessage(3, iDaysConsole);
                                    }
                                    else if ((iRemainder - iDaysConsole) < 5)
                                    {
                                        blnRet = true;
                                        SetRegDisplayMessage(3, iRemainder);
                                    }
                                }
                            }
                            else if (iDaysConsole <= 0)
                            {
                                blnRet = true;
                                SetRegDisplayMessage(3, iDaysConsole);
                            }
                        }
                        else if (iDaysConsole == 0 || iDaysConsole == 1 || iDaysConsole == 2 || iDaysConsole == 3 || iDaysConsole == 5)
                        {
                            // Countdown days for index 3 report once per distinct day.
                            if (iRet != iDaysConsole)
                            {
                                blnRet = true;
                                SetRegDisplayMessage(3, iDaysConsole);
                            }
                        }
                        else
                        {
                            // Gap rules for index 3, the same as for the other products.
                            iModulus = iRet - iDaysConsole;

                            if (iModulus > 5)
                            {
                                if (iRet == 30)
                                {
                                    if (iModulus > 10)
                                    {
                                        blnRet = true;
                                        iRemainder = (iDaysConsole / 10) * 10 + 10;
                                        SetRegDisplayMessage(3, iRemainder);
                                    }
                                    else if (iModulus == 10)
                                    {
                                        blnRet = true;
                                        SetRegDisplayMessage(3, iDaysConsole);
                                    }
                                }
                                else
                                {
                                    blnRet = true;
                                    //Get the number just above it
                                    iRemainder = (iDaysConsole / 5) * 5 + 5;
                                    SetRegDisplayMessage(3, iRemainder);
                                }
                            }
                            else if (iModulus == 5)
                            {
                                if (iRet != 21)
                                {
                                    blnRet = true;
                                    SetRegDisplayMessage(3, iDaysConsole);
                                }
                                else
                                {
                                    blnRet = false;
                                }
                            }
                        }

                        // If index 3 has no solution entry in the registry, the result becomes
                        // false.
                        if (clsReg.CheckSolutionInRegistry(3) == false)
                            blnRet = false;
                    }

                    //IF Device Guardian exists check if the content filter exists then if it is about to expire send notifications.
                    if (clsPluginMgr.CheckBCPluggin() == 1 && clsReg.ContentSubscriptionExist())
                    {
                        //Gets whats available
                        iDaysConsole = clsReg.getContentFilterDaysLeft();

                        //Gets whats in the registry (stored)
                        iRet = Convert.ToInt32(GetRegDisplayMessage(5));

                        // The content filter uses stored index 5 and takes days left straight from
                        // getContentFilterDaysLeft without Convert. Its steps are fixed at 20, 15,
                        // 10 and 5 days instead of the rounding used for the products.
                        if (iRet == 0)
                        {
                            if (iDaysConsole > 0)
                            {
                                // Multiples of 7 are tested before the range checks. A first call
                                // at 21 days therefore shows and stores 20 instead of taking the
                                // branch for more than 20, and 14 shows and stores 13.
                                if (iDaysConsole % 7 == 0)
                                {
                                    blnRet = true;
                                    SetRegDisplayMessage(5, iDaysConsole - 1);
                                }
                                else if (iDaysConsole == 0 || iDaysConsole == 1 || iDaysConsole == 2 || iDaysConsole == 3 || iDaysConsole == 5)
                                {
                                    // Days 1, 2, 3 and 5 on a first call set the result and store
                                    // one less than days left.
                                    blnRet = true;
                                    if (iDaysConsole > 0)
                                        SetRegDisplayMessage(5, iDaysConsole - 1);
                                    else if (iDaysConsole == 0)
                                        SetRegDisplayMessage(5, iDaysConsole);
                                }
                                else if (iDaysConsole <= 20 && iDaysConsole > 15)
                                {
                                    // A first call with 16 to 20 days left reports and stores 15,
                                    // the next step down.
                                    blnRet = true;
                                    iRemainder = 15;
                                    SetRegDisplayMessage(5, iRemainder);
                                }
                                else if (iDaysConsole <= 15 && iDaysConsole > 10)
                                {
                                    // 11 to 15 days left reports and stores 10.
                                    blnRet = true;
                                    iRemainder = 10;
                                    SetRegDisplayMessage(5, iRemainder);
                                }
                                else if (iDaysConsole <= 10 && iDaysConsole > 5)
                                {
                                    // 6 to 10 days left reports and stores 5.
                                    blnRet = true;
                                    iRemainder = 5;
                                    SetRegDisplayMessage(5, iRemainder);
                                }
                                //IF days remaining greater than 20 then we should resetda
                                else if (iDaysConsole > 20)
                                {
                                    // More than 20 days that is not a multiple of 7: no message,
                                    // and days minus one is stored. Example: 23 stores 22, so
                                    // tomorrow's call sees a stored value equal to its days left.
                                    blnRet = false;
                                    iRemainder = iDaysConsole - 1;
                                    SetRegDisplayMessage(5, iRemainder);
                                }
                                
                            }
                            else if (iDaysConsole <= 0)
                            {
                                // Expired on a first call: report and store days left. A stored 0
                                // sends the next call back into this first-call branch.
                                blnRet = true;
                                SetRegDisplayMessage(5, iDaysConsole);
                            }
                        }
                        else if (iDaysConsole == 0 || iDaysConsole == 1 || iDaysConsole == 2 || iDaysConsole == 3 || iDaysConsole == 5)
                        {
                            // Unlike the product blocks, the stored value is not compared here, so
                            // countdown days report on every call. Positive days store one less
                            // and 0 stores 0.
                            blnRet = true;
                            if (iDaysConsole > 0)
                                SetRegDisplayMessage(5, iDaysConsole - 1);
                            else if (iDaysConsole == 0)
                                SetRegDisplayMessage(5, iDaysConsole);
                        }
                        else
                        {
                            // Gap between the stored value and days left. Each step below fires
                            // only when the stored value is still at or above that step's upper
                            // bound.
                            iModulus = iRet - iDaysConsole;

                            // Days left is at least one below the stored value.
                            if (iModulus >= 1)
                            {
                                if (iDaysConsole <= 20 && iDaysConsole > 15)
                                {
                                    // Example: 20 days left with a stored 21 gives a gap of 1,
                                    // falls in 16 to 20, and 21 >= 20, so the message shows and 15
                                    // is stored. At 17 days the stored 15 fails the >= 20 test and
                                    // nothing happens.
                                    if (iRet != iDaysConsole && iRet >= 20)
                                    {
                                        blnRet = true;
                                        iRemainder = 15;
                                        SetRegDisplayMessage(5, iRemainder);
                                    }
                                }
                                else if (iDaysConsole <= 15 && iDaysConsole > 10)
                                {
                                    // Example: after a skipped day, stored 15 and 14 left give a
                                    // gap of 1 in the range 11 to 15 with 15 >= 15, so the message
                                    // shows and 10 is stored.
                                    if (iRet != iDaysConsole && iRet >= 15)
                                    {
                                        blnRet = true;
                                        iRemainder = 10;
                                        SetRegDisplayMessage(5, iRemainder);
                                    }
                                }
                                else if (iDaysConsole <= 10 && iDaysConsole > 5)
                                {
                                    // 6 to 10 days left with a stored value of 10 or more reports
                                    // and stores 5.
                                    if (iRet != iDaysConsole && iRet >= 10)
                                    {
                                        blnRet = true;
                                        iRemainder = 5;
                                        SetRegDisplayMessage(5, iRemainder);
                                    }
                                }
                                else if (iDaysConsole > 20)
                                {
                                    //If we are greater than 20 then we should never display and clear the registry                                
                                    blnRet = false;
                                    // Above 20 days the stored value keeps trailing days left by
                                    // one. A second call on the same day then sees a gap of -1 and
                                    // changes nothing.
                                    iRemainder = iDaysConsole - 1;
                                    SetRegDisplayMessage(5, iRemainder);
                                }

                            }
                            else if (iModulus == 0) //daily but content filter is going to expire.
                            {
                                //check if days left is exactly 20 or 15 or 10
                                //Because if we have upgraded daily the SetRegDisplayMessage(5, iDaysConsole) on first upgraded day
                                //will have skipped the notifications 20 -15 -10 so this occurs on first day to sstart the emails for that
                                //user instead on waiting for the first day to get one email.
                                if (iDaysConsole == 20 || iDaysConsole == 15 || iDaysConsole == 10)
                                {
                                    // The stored value equals days left exactly at 20, 15 or 10,
                                    // so report and store five less. Example: stored 15 with 15
                                    // left stores 10, and when 10 days are left this same branch
                                    // fires again and stores 5.
                                    blnRet = true;
                                    iRemainder = iDaysConsole - 5;
                                    SetRegDisplayMessage(5, iRemainder);
                                }
                                else if (iDaysConsole > 20)
                                {
                                    //If we are greater than 20 then we should never display and clear the registry  
                                    blnRet = false;
                                    // Keeps the one-day trail above 20. Example: stored 22 with 22
                                    // left stores 21; at 21 left nothing matches, and at 20 left
                                    // the gap-of-1 step fires.
                                    iRemainder = iDaysConsole - 1;
                                    SetRegDisplayMessage(5, iRemainder);
                                }
                            }
                        }

                        // The content filter result is gated on solution index 1, the same index
                        // the BC block checks.
                        if (clsReg.CheckSolutionInRegistry(1) == false)
                            blnRet = false;
                    }

                }
                else
                {
                    //No plugins installed, this code should never execute because of the checks in form load
                    clsLogToFile.WriteFile("DEBUG: Plugin AddinCount = 0", clsLogToFile.LOGTYPE.bcLogInfo, true);
                }

                // Lets the message loop handle pending window messages before the result goes back
                // to the caller.
                Application.DoEvents();
            }
            catch (Exception exErr)
            {
                // An exception stops all remaining blocks, and the result keeps the value set by
                // the blocks that finished. The log line starts with the HRESULT from
                // Marshal.GetHRForException, followed by the message and the stack trace.
                clsLogToFile.WriteFile(Marshal.GetHRForException(exErr) + ": " + exErr.Message + System.Environment.NewLine + exErr.StackTrace, clsLogToFile.LOGTYPE.bcLogError, true);
            }            
            finally
            {
                // Only clears the local references; neither helper is disposed here.
                clsPluginMgr = null;
                clsReg = null;
            }

            return blnRet;
        }

        /// <summary>
        /// Check if the Panel already exists
        /// </summary>
        /// <param name="intPanel"></param>
        /// <returns>
        /// True - Panel exists
        /// False - Panel does NOT exists
        /// </returns>
        private bool checkPanel(int intPanel)
        {
            // Stays false unless some child's Tag matches. The loop does not stop at the first
            // match, so a tag that appears twice still gives true.
            bool retVal = false;

            try
            {				
                //Loop through the control of all the FlowLayoutPanel (Main)
                foreach (System.Windows.Forms.FlowLayoutPanel pnlMain in flpMainPanel.Controls)
                {
                    // Children with no Tag are free slots, so they can never match.
                    if (pnlMain.Tag != null) //Set during the FillTempProductPanels() execution
                    {
                        // Tags are stored as strings such as "3", so the number is compared in its
                        // string form. For example, intPanel 3 matches Tag "3".
                        if (pnlMain.Tag.ToString() == intPanel.ToString()) //Check if it has been added
                            retVal = true;
                    }
                }
            }
            catch (Exception exErr)
            {
                // The foreach casts each child to FlowLayoutPanel, so a child of any other type
                // throws InvalidCastException and lands here. The method then returns whatever it
                // had found before that child.
                clsLogToFile.WriteFile(Marshal.GetHRForException(exErr) + ": " + exErr.Message + System.Environment.NewLine + exErr.StackTrace, clsLogToFile.LOGTYPE.bcLogError, true);
            }

            return retVal;
        }

        /// <summary>
        /// Initializes all the panels (groups) of all the solutions installed.
        /// </summary>
        public void FillTempProductPanels()
        {
            //Declare class variables
            CWPluginManager clsPluginManager = null;

            // The order of the four regions decides which free slot each product takes: AP, then
            // BC, BR and PM, each claiming the first empty child left.
            try
            {
                //Initial call to the plugin(s) class to get installed, solution information
                //To be used in determining what will need to be on the console
                clsPluginManager = new CWPluginManager();

                //Panel properties
                flpMainPanel.AutoSize = true;
                // flpMainPanel must already hold empty FlowLayoutPanel children, because nothing
                // here creates them. When no free slot is left, the product panel is not added and
                // no error is raised.
                flpMainPanel.FlowDirection = FlowDirection.TopDown;

                #region AccessPatrol plugin included on the console

                // Runs when CheckAPPlugginInstalled returns 0 and no slot has tag 3 yet, so
                // calling this method again does not add the AP panel twice.
                if (clsPluginManager.CheckAPPlugginInstalled() == 0 && checkPanel(3) == false) //AP- (TAG = [3] )
                {
                    //Main panel					
                    foreach (System.Windows.Forms.FlowLayoutPanel pnlMain in flpMainPanel.Controls)
                    {
                        // A slot with no controls is free. Once the panel is added the slot holds
                        // one control and carries a Tag, so it is never chosen again.
                        if (pnlMain.Controls.Count == 0)
                        {
                            //Panel properties
                            pnlMain.AutoSize = true;
                            pnlMain.FlowDirection = FlowDirection.TopDown;

                            //Add panel to main panel
                            pnlMain.Controls.Add(APSolutionPanel());

                            //Flag to indicate the Plugin AccessPatrol has been initialized
                            //3 {CheckPanel(3)} - AccessPatrol
                            pnlMain.Tag = "3";
                            // Only the first free slot is used. Config.intAP_Exist is set to 1
                            // after the loop even if no free slot was found.
                            break; //one time
                        }
                    }

                    //Sets flag indicating BRIDAVEL.dll exists
                    Config.intAP_Exist = 1;
                }

                #endregion

                #region Device Guardian plugin included on the console

                // Device Guardian takes tag 1, with the same slot search as AP.
                if (clsPluginManager.CheckBCPlugginInstalled() == 0 && checkPanel(1) == false) //BC- (TAG = [1] )
                {
                    //Main panel
                    foreach (System.Windows.Forms.FlowLayoutPanel pnlMain in flpMainPanel.Controls)
                    {
                        if (pnlMain.Controls.Count == 0)
                        {
                            //Panel properties
                            pnlMain.AutoSize = true;
                            pnlMain.FlowDirection = FlowDirection.TopDown;

                            //Add panel to main panel
                            pnlMain.Controls.Add(BCSolutionPanel());

                            //Flag to indicate the Plugin Device Guardian has been initialized
                            //1 {CheckPanel(1)} - Device Guardian
                            pnlMain.Tag = "1";
                            // Config.intBC_Exist is set after the loop whether or not a slot was
                            // filled.
                            break; //one time
                        }
                    }

                    //Sets flag indicating CWBC.dll exists
                    Config.intBC_Exist = 1;
                }

                #endregion

                #region Bandwidth Rules plugin included on the console

                // Bandwidth Rules takes tag 2.
                if (clsPluginManager.CheckBRPlugginInstalled() == 0 && checkPanel(2) == false) //BR- (TAG = [2] )
                {
                    //Main panel
                    foreach (System.Windows.Forms.FlowLayoutPanel pnlMain in flpMainPanel.Controls)
                    {
                        if (pnlMain.Controls.Count == 0)
                        {
                            //Panel properties
                            pnlMain.AutoSize = true;
                            pnlMain.FlowDirection = FlowDirection.TopDown;

                            //Add panel to main panel
                            pnlMain.Controls.Add(BRSolutionPanel());

                            //Flag to indicate the Plugin Bandwidth Rules has been initialized
                            pnlMain.Tag = "2";
                            // Config.intBR_Exist is set after the loop whether or not a slot was
                            // filled.
                            break; //one time
                        }
                    }

                    //Sets flag indicating GALTEREN.dll exists
                    Config.intBR_Exist = 1;
                }

                #endregion

                #region Print Manger plugin included on the console

                // Print Manager takes tag 4.
                if (clsPluginManager.CheckPMPlugginInstalled() == 0 && checkPanel(4) == false) //PM- (TAG = [4] )
                {
                    //Main panel
                    foreach (System.Windows.Forms.FlowLayoutPanel pnlMain in flpMainPanel.Controls)
                    {
                        if (pnlMain.Controls.Count == 0)
                        {
                            //Panel properties
                            pnlMain.AutoSize = true;
                            pnlMain.FlowDirection = FlowDirection.TopDown;

                            //Add panel to main panel
                            pnlMain.Controls.Add(PMSolutionPanel());

                            //Flag to indicate the Plugin Print Manager has been initialized
                            //4 {CheckPanel(4)} - Print Manager
                            pnlMain.Tag = "4";

                            // Config.intPM_Exist is set after the loop whether or not a slot was
                            // filled.
                            break; //one time
                        }
                    }

                    //Sets flag indicating the Print Manager plugin exists
                    Config.intPM_Exist = 1;
                }

                #endregion

            }
            catch (Exception exErr)
            {
                // An exception from one product's check or panel builder stops the products after
                // it from being added. Panels already placed stay where they are.
                clsLogToFile.WriteFile(Marshal.GetHRForException(exErr) + ": " + exErr.Message + System.Environment.NewLine + exErr.StackTrace, clsLogToFile.LOGTYPE.bcLogError, true);
            }
            finally
            {
                clsPluginManager = null;
            }
        }

        /// <summary>
        /// check whether solution is installed
        /// </summary>
        /// <param name="intPanelTag">panel access</param>
        /// <returns>
        /// Boolean
        /// </returns>
        private bool CheckSolutionInstalled(int intPanelTag)
        {
            // Returned as false for any tag outside 1 to 4, and when a plugin check throws before
            // a match.
            bool blnSolutionInstalled = false;

            CWPluginManager clsPM = null;

            try
            {
                clsPM = new CWPluginManager();
                // The tag numbers match those set on the slots by FillTempProductPanels: 1 for BC,
                // 2 for BR, 3 for AP and 4 for PM.
                switch (intPanelTag)
                {
                    case 1: //Device Guardian                        
                        // In this method a return value of 1 counts as installed.
                        if (clsPM.CheckBCPlugginInstalled() == 1)
                        {
                            blnSolutionInstalled = true;
                        }
                        break;
                    case 2: //Bandwidth Rules
                        if (clsPM.CheckBRPlugginInstalled() == 1)
                        {
                            blnSolutionInstalled = true;
                            clsRegistration clsReg = new clsRegistration();
                            // When BR is installed and CheckBRPluggin also returns 1, the form's
                            // mnuAutoDeleteURLSch item is enabled as a side effect. This method
                            // never disables it.
                            if (clsPM.CheckBRPluggin() == 1)
                            {
                                mnuAutoDeleteURLSch.Enabled = true;
                            }
                        }
                        break;
                    case 3: //Access Patrol						
                        // Access Patrol counts as installed when the check returns 1.
                        if (clsPM.CheckAPPlugginInstalled() == 1)
                        {
                            blnSolutionInstalled = true;
                        }
                        break;
                    case 4: //Print Manager						
                        // Print Manager counts as installed when the check returns 1.
                        if (clsPM.CheckPMPlugginInstalled() == 1)
                        {
                            blnSolutionInstalled = true;
                        }
                        break;
                }
            }
            catch (Exception exErr)
            {
                // After an exception the method returns whatever the flag held when the exception
                // occurred.
                clsLogToFile.WriteFile(Marshal.GetHRForException(exErr) + ": " + exErr.Message + System.Environment.NewLine + exErr.StackTrace, clsLogToFile.LOGTYPE.bcLogError, true);
            }
            finally
            {
                clsPM = null;
            }

            return blnSolutionInstalled;
        }

        //AP PANEL

        /// <summary>
        ///  creates a flowlaoutPanel that has a menu and is added to the main panel in FillTempProductPanels()
        /// </summary>
        /// <returns>
        /// FlowLayoutPanel
        /// </returns>
        public FlowLayoutPanel APSolutionPanel()
        {
            // Returned as it is. If building fails after the panel is created, the caller gets it
            // empty or partly filled; if creating it fails, the caller gets null.
            FlowLayoutPanel MainFlowLayoutPanel = null;

            try
            {
                //MainFlowPanel
                MainFlowLayoutPanel = new FlowLayoutPanel();

                #region MenuStrip

                // Vertical menu of AccessPatrol actions. It is created disabled, and nothing in
                // this method enables it.
                MenuStrip strpMnuItems = new MenuStrip();
                strpMnuItems.Name = "mnuItemStripAP";
                strpMnuItems.LayoutStyle = ToolStripLayoutStyle.VerticalStackWithOverflow;
                // Tahoma at 8.25 points, with GDI character set 0.
                strpMnuItems.Font = new System.Drawing.Font("Tahoma", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
                strpMnuItems.BackColor = Color.Transparent;
                strpMnuItems.Enabled = false;

                ToolStripMenuItem mnuItemDeviceBlocking = new ToolStripMenuItem();
                mnuItemDeviceBlocking.Text = "Device Blocking";
                mnuItemDeviceBlocking.Name = "mnuDeviceBlocking";
                mnuItemDeviceBlocking.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
                // Image numbers index into ilsTempPanel. An index at or beyond the list's count
                // throws, and the catch ends construction early.
                mnuItemDeviceBlocking.Image = ilsTempPanel.Images[7];
                mnuItemDeviceBlocking.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
                // Every item in this strip uses the same mnu_Click handler, and each item gets its
                // own Name.
                mnuItemDeviceBlocking.Click += new System.EventHandler(mnu_Click);
                strpMnuItems.Items.Add(mnuItemDeviceBlocking);

                ToolStripMenuItem mnuItemDeviceScheduler = new ToolStripMenuItem();
                // The trailing spaces are part of the displayed text and add to the item's width.
                mnuItemDeviceScheduler.Text = "Device Scheduler                               ";
                mnuItemDeviceScheduler.Name = "mnuDeviceScheduler";
                mnuItemDeviceScheduler.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
                mnuItemDeviceScheduler.Image = ilsTempPanel.Images[8];
                mnuItemDeviceScheduler.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
                mnuItemDeviceScheduler.Click += new System.EventHandler(mnu_Click);
                strpMnuItems.Items.Add(mnuItemDeviceScheduler);

                ToolStripMenuItem mnuItemAllowedList = new ToolStripMenuItem();
                mnuItemAllowedList.Text = "Allowed List                                   ";
                mnuItemAllowedList.Name = "mnuAllowedList";
                mnuItemAllowedList.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
                mnuItemAllowedList.Image = ilsTempPanel.Images[5];
                mnuItemAllowedList.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
                mnuItemAllowedList.Click += new System.EventHandler(mnu_Click);
                strpMnuItems.Items.Add(mnuItemAllowedList);

                // Separators split the strip into groups: device settings, reports, email, client
                // settings, copying group settings, and help.
                ToolStripSeparator mnuItemSeperator6 = new ToolStripSeparator();
                strpMnuItems.Items.Add(mnuItemSeperator6);

                ToolStripMenuItem mnuItemReports = new ToolStripMenuItem();
                mnuItemReports.Text = "Device Reports                           ";
                mnuItemReports.Name = "mnuReportOptions";
                mnuItemReports.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
                mnuItemReports.Image = ilsTempPanel.Images[4];
                mnuItemReports.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
                mnuItemReports.Click += new System.EventHandler(mnu_Click);
                strpMnuItems.Items.Add(mnuItemReports);

                ToolStripSeparator mnuItemSeperatorReports = new ToolStripSeparator();
                strpMnuItems.Items.Add(mnuItemSeperatorReports);

                ToolStripMenuItem mnuItemEmailReport = new ToolStripMenuItem();
                mnuItemEmailReport.Text = "Email Reports                            ";
                mnuItemEmailReport.Name = "mnuEmailReport";
                mnuItemEmailReport.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
                mnuItemEmailReport.Image = ilsTempPanel.Images[47];
                mnuItemEmailReport.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
                mnuItemEmailReport.Click += new System.EventHandler(mnu_Click);
                strpMnuItems.Items.Add(mnuItemEmailReport);

                ToolStripSeparator mnuItemSeperatorEmail = new ToolStripSeparator();
                strpMnuItems.Items.Add(mnuItemSeperatorEmail);

                ToolStripMenuItem mnuItemOffline = new ToolStripMenuItem();
                mnuItemOffline.Text = "AccessPatrol Client Settings          ";
                mnuItemOffline.Name = "mnuOffline";
                mnuItemOffline.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
                mnuItemOffline.Image = ilsTempPanel.Images[6];
                mnuItemOffline.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
                mnuItemOffline.Click += new System.EventHandler(mnu_Click);
                strpMnuItems.Items.Add(mnuItemOffline);

                ToolStripSeparator tSeperator = new ToolStripSeparator();
                tSeperator.Name = "tSeperator";
                strpMnuItems.Items.Add(tSeperator);

                ToolStripMenuItem mnuItemCopyGroup = new ToolStripMenuItem();
                mnuItemCopyGroup.Text = "Copy Group Settings                          ";
                mnuItemCopyGroup.Name = "mnuCopyGroupSettings";
                // The only item that sets its own font, which is the same font as the strip's.
                mnuItemCopyGroup.Font = new System.Drawing.Font("Tahoma", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
                mnuItemCopyGroup.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
                mnuItemCopyGroup.Image = ilsTempPanel.Images[48];
                mnuItemCopyGroup.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
                mnuItemCopyGroup.Click += new System.EventHandler(mnu_Click);
                strpMnuItems.Items.Add(mnuItemCopyGroup);

                ToolStripSeparator aTseperator = new ToolStripSeparator();
                strpMnuItems.Items.Add(aTseperator);

                ToolStripMenuItem mnuItemReportReset = new ToolStripMenuItem();
                mnuItemReportReset.Text = "Help                                                    ";
                mnuItemReportReset.Name = "mnuHelp";
                mnuItemReportReset.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
                mnuItemReportReset.Image = ilsTempPanel.Images[9];
                mnuItemReportReset.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
                mnuItemReportReset.Click += new System.EventHandler(mnu_Click);
                strpMnuItems.Items.Add(mnuItemReportReset);

                //Submenu direction left so the menu opens to the left side of the main menu
                mnuItemDeviceBlocking.DropDownDirection = ToolStripDropDownDirection.Left; 

                #endregion

                #region Header

                //Table Layout Panel
                TableLayoutPanel tLayoutHeader = new TableLayoutPanel();
                // A fixed 218 by 29 header drawn over the th4 background, with one row of three
                // cells for the icon, the title and the arrow.
                tLayoutHeader.Size = new System.Drawing.Size(218, 29);
                tLayoutHeader.Name = "tpanelHeaderAP";
                tLayoutHeader.BackgroundImage = BelreRix.Properties.Resources.th4;
                tLayoutHeader.Padding = new System.Windows.Forms.Padding(4);
                tLayoutHeader.CellBorderStyle = TableLayoutPanelCellBorderStyle.None;
                tLayoutHeader.RowCount = 1;
                tLayoutHeader.ColumnCount = 3;
                tLayoutHeader.BackColor = Color.Transparent;
                tLayoutHeader.Margin = new System.Windows.Forms.Padding(0, 0, 0, 0);

                //Table picture box Logo Icon
                PictureBox pboxIcon = new PictureBox();
                pboxIcon.Name = "pboxIconAP";
                pboxIcon.BackColor = Color.Transparent;
                pboxIcon.Size = new System.Drawing.Size(16, 16);
                pboxIcon.SizeMode = PictureBoxSizeMode.CenterImage;
                pboxIcon.Cursor = Cursors.Hand;
                pboxIcon.Image = BelreRix.Properties.Resources.ap16;
                // The icon, the title strip and the arrow image all call mnuAP_Click, so a click
                // anywhere on the header takes the same path.
                pboxIcon.Click += new EventHandler(mnuAP_Click);
                tLayoutHeader.Controls.Add(pboxIcon, 0, 0);

                //Table Menu Title
                MenuStrip mnutLayoutHeader = new MenuStrip();
                mnutLayoutHeader.Name = "mnuHeaderStripAP";
                // The title is a single menu item, and Items[0] refers to it right after it is
                // added.
                mnutLayoutHeader.Items.Add("AccessPatrol");
                mnutLayoutHeader.Items[0].TextAlign = System.Drawing.ContentAlignment.TopLeft; 
                mnutLayoutHeader.Font = new System.Drawing.Font("Tahoma", 8.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
                mnutLayoutHeader.BackColor = Color.Transparent;
                mnutLayoutHeader.Cursor = Cursors.Hand;
                // MyRenderer draws the title strip in place of the default renderer.
                mnutLayoutHeader.Renderer = new MyRenderer(); //MyRenderer Class
                tLayoutHeader.Controls.Add(mnutLayoutHeader, 1, 0);

                //Table picture box Up\Down Icon
                PictureBox pboxUpdown = new PictureBox();
                pboxUpdown.Name = "pboxUpdown";
                pboxUpdown.BackColor = Color.Transparent;
                pboxUpdown.Cursor = Cursors.Hand;
                // The arrow starts out showing image 0 of ilsTempPanel.
                pboxUpdown.Image = ilsTempPanel.Images[0];
                pboxUpdown.Click += new EventHandler(mnuAP_Click);
                tLayoutHeader.Controls.Add(pboxUpdown, 2, 0);

                //Columns size
                tLayoutHeader.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 11.5f));
                // The three percentage columns, 11.5 + 77 + 11.5, add up to 100 and give the title
                // about three quarters of the header's width.
                tLayoutHeader.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 77f));
                tLayoutHeader.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 11.5f));

                #endregion

                #region InnerFlowLayoutPanel

                //Panel to contain the Menu Strip
                FlowLayoutPanel InnerFlowLayoutPanel1 = new FlowLayoutPanel();
                InnerFlowLayoutPanel1.Name = "InnerFlowLayoutPanel1";
                InnerFlowLayoutPanel1.FlowDirection = FlowDirection.TopDown;
                // The inner panel holds only the menu strip and sits below the header.
                InnerFlowLayoutPanel1.Controls.Add(strpMnuItems);
                InnerFlowLayoutPanel1.AutoSize = true;
                InnerFlowLayoutPanel1.Margin = new Padding(0);
                // panel1_Paint handles painting for this inner panel.
                InnerFlowLayoutPanel1.Paint += new PaintEventHandler(panel1_Paint);

                #endregion

                #region MainFlowLayoutPanel

                //MainFlowLayoutPanel
                MainFlowLayoutPanel.Name = "flpAP";
                // TopDown flow stacks the controls in the order they are added, so the header goes
                // above the menu.
                MainFlowLayoutPanel.FlowDirection = FlowDirection.TopDown;
                MainFlowLayoutPanel.Controls.Add(tLayoutHeader);
                MainFlowLayoutPanel.Controls.Add(InnerFlowLayoutPanel1);
                MainFlowLayoutPanel.AutoSize = true;
                MainFlowLayoutPanel.Margin = new Padding(0);

                #endregion

                //set up Menu Title (with logo) to open the main menuE
                mnutLayoutHeader.Click += new EventHandler(mnuAP_Click);
            }
            catch (Exception exErr)
            {
                // After an exception the panel is still returned, possibly without its header or
                // menu.
                clsLogToFile.WriteFile(Marshal.GetHRForException(exErr) + ": " + exErr.Message + System.Environment.NewLine + exErr.StackTrace, clsLogToFile.LOGTYPE.bcLogError, true);
            }

            return MainFlowLayoutPanel;
        }
        #endregion
    }
}
