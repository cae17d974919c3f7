/*
 * Builds the SQL text of seven Firebird CREATE VIEW statements and returns each as a string;
 * nothing here opens a connection or runs the SQL, so executing the text is left to the caller.
 * The views form two sets that differ only in the COMPUTER_FEATURES flag they test: EAP=1 for
 * GROUP_PC_VIEW, GROUP_USER_VIEW and GROUP_TOPN_VIEW_AP, and EBR=1 for the _BR methods. In each
 * set the PC view links a group to computers through COMPUTER_TABLE.GROUP_ID with GROUP_TYPE=0,
 * and the user view links it to users through USER_TABLE.GROUP_ID with GROUP_TYPE=1. The TOPN
 * views skip GROUP_TABLE and take GROUP_ID straight from the computer or user row. Every statement
 * uses comma joins, so all link conditions sit in the WHERE clause.
 */
using System;
using FirebirdSql.Data.FirebirdClient;
using System.Windows.Forms;

namespace CalnoRa
{
    public partial class clsUpgrade_4_1_0_7
    {
        //To upgrade Group_PC_View,GROUP_USER_VIEW
        public string GROUP_PC_VIEW()
        {
            // The eight names in the header list match the eight select-list expressions one for
            // one and in order, so adding a column means editing both. GROUP_NAME, PARENT_ID and
            // GROUP_TYPE are unqualified, so they resolve only while exactly one of the five
            // joined tables has such a column. Example: a computer in group 5 passes GROUP_TYPE=0,
            // has EAP=1 in COMPUTER_FEATURES and has two users linked in COMPUTER_USER_TABLE. It
            // yields two rows, both with GROUP_ID 5, that differ in USER_ID and COMPUTER_USER_ID.
            return " CREATE VIEW GROUP_PC_VIEW(  " + Environment.NewLine +
                   "   GROUP_ID,  " + Environment.NewLine +
                   "   GROUP_NAME,  " + Environment.NewLine +
                   "   PARENT_ID,  " + Environment.NewLine +
                   "   COMPUTER_ID,  " + Environment.NewLine +
                   "   COMPUTER_NAME,  " + Environment.NewLine +
                   "   USER_ID,  " + Environment.NewLine +
                   "   USER_NAME,  " + Environment.NewLine +
                   "   COMPUTER_USER_ID)  " + Environment.NewLine +
                   " AS  " + Environment.NewLine +
                   " SELECT GT.GROUP_ID AS GROUP_ID,GROUP_NAME,PARENT_ID,CT.COMPUTER_ID AS COMPUTER_ID,CT.COMPUTER_NAME AS COMPUTER_NAME,  " + Environment.NewLine +
                   " UT.USER_ID AS USER_ID,UT.USER_NAME AS USER_NAME,  " + Environment.NewLine +
                   " CUT.COMPUTER_USER_ID AS COMPUTER_USER_ID  " + Environment.NewLine +
                   " FROM  " + Environment.NewLine +
                   " GROUP_TABLE GT,COMPUTER_TABLE CT,USER_TABLE UT,COMPUTER_USER_TABLE CUT,COMPUTER_FEATURES CF  " + Environment.NewLine +
                   " WHERE  " + Environment.NewLine +
                   " GT.GROUP_ID=CT.GROUP_ID  " + Environment.NewLine +
                   " AND  " + Environment.NewLine +
                   " GROUP_TYPE=0  " + Environment.NewLine +
                   " AND  " + Environment.NewLine +
                   " CUT.COMPUTER_ID=CT.COMPUTER_ID  " + Environment.NewLine +
                   " AND  " + Environment.NewLine +
                   " CUT.USER_ID= UT.USER_ID  " + Environment.NewLine +
                   " AND CT.COMPUTER_ID=CF.COMPUTER_ID AND  " + Environment.NewLine +
                   " CUT.COMPUTER_ID =CF.COMPUTER_ID  " + Environment.NewLine +
                   " AND  " + Environment.NewLine +
                   " CF.EAP=1;";
        }
        /// <summary>
        /// Returns the user-side counterpart of GROUP_PC_VIEW, with the same columns and joins.
        /// Here the group is matched through USER_TABLE.GROUP_ID with GROUP_TYPE=1, so the
        /// computer's own GROUP_ID plays no part.
        /// </summary>
        public string GROUP_USER_VIEW()
        {
            // Example: a user in group 7, which passes GROUP_TYPE=1, is linked to a computer in
            // group 5 that has EAP=1. The link appears here under GROUP_ID 7, and it appears in
            // GROUP_PC_VIEW under group 5 only if group 5 passes GROUP_TYPE=0.
            return " CREATE VIEW GROUP_USER_VIEW(  " + Environment.NewLine +
                   "   GROUP_ID,  " + Environment.NewLine +
                   "   GROUP_NAME,  " + Environment.NewLine +
                   "   PARENT_ID,  " + Environment.NewLine +
                   "   COMPUTER_ID,  " + Environment.NewLine +
                   "   COMPUTER_NAME,  " + Environment.NewLine +
                   "   USER_ID,  " + Environment.NewLine +
                   "   USER_NAME,  " + Environment.NewLine +
                   "   COMPUTER_USER_ID)  " + Environment.NewLine +
                   " AS  " + Environment.NewLine +
                   " SELECT GT.GROUP_ID AS GROUP_ID,GROUP_NAME,PARENT_ID,CT.COMPUTER_ID AS COMPUTER_ID,CT.COMPUTER_NAME AS COMPUTER_NAME,  " + Environment.NewLine +
                   " UT.USER_ID AS USER_ID,UT.USER_NAME AS USER_NAME,  " + Environment.NewLine +
                   " CUT.COMPUTER_USER_ID AS COMPUTER_USER_ID  " + Environment.NewLine +
                   " FROM  " + Environment.NewLine +
                   " GROUP_TABLE GT,COMPUTER_TABLE CT,USER_TABLE UT,COMPUTER_USER_TABLE CUT,COMPUTER_FEATURES CF  " + Environment.NewLine +
                   " WHERE  " + Environment.NewLine +
                   " GT.GROUP_ID=UT.GROUP_ID  " + Environment.NewLine +
                   " AND  " + Environment.NewLine +
                   " GROUP_TYPE=1  " + Environment.NewLine +
                   " AND  " + Environment.NewLine +
                   " CUT.COMPUTER_ID=CT.COMPUTER_ID  " + Environment.NewLine +
                   " AND  " + Environment.NewLine +
                   " CUT.USER_ID= UT.USER_ID  " + Environment.NewLine +
                   " AND CT.COMPUTER_ID=CF.COMPUTER_ID AND  " + Environment.NewLine +
                   " CUT.COMPUTER_ID =CF.COMPUTER_ID  " + Environment.NewLine +
                   " AND  " + Environment.NewLine +
                   " CF.EAP=1;";

        }
        //To upgrade Group_topn_view_ap
        public string GROUP_TOPN_VIEW_AP()
        {
            // GROUP_TABLE and USER_TABLE are not joined, so GROUP_TYPE is not tested and GROUP_ID
            // is the computer's own. A COMPUTER_USER_TABLE link appears only if its computer has a
            // COMPUTER_FEATURES row with EAP=1. A computer with no linked user yields no row,
            // because the inner joins drop it.
            return " CREATE VIEW GROUP_TOPN_VIEW_AP(  " + Environment.NewLine +
                   "   COMPUTER_ID,  " + Environment.NewLine +
                   "   COMPUTER_NAME,  " + Environment.NewLine +
                   "   GROUP_ID,  " + Environment.NewLine +
                   "   COMPUTER_USER_ID)  " + Environment.NewLine +
                   " AS  " + Environment.NewLine +
                   " SELECT CT.COMPUTER_ID AS COMPUTER_ID,CT.COMPUTER_NAME AS COMPUTER_NAME,CT.GROUP_ID AS GROUP_ID,  " + Environment.NewLine +
                   " CUT.COMPUTER_USER_ID AS COMPUTER_USER_ID  " + Environment.NewLine +
                   " FROM  " + Environment.NewLine +
                   " COMPUTER_TABLE CT,COMPUTER_USER_TABLE CUT,COMPUTER_FEATURES CF  " + Environment.NewLine +
                   " WHERE  " + Environment.NewLine +
                   " CUT.COMPUTER_ID=CT.COMPUTER_ID  " + Environment.NewLine +
                   " AND  " + Environment.NewLine +
                   " CT.COMPUTER_ID=CF.COMPUTER_ID  " + Environment.NewLine +
                   " AND  " + Environment.NewLine +
                   " CUT.COMPUTER_ID =CF.COMPUTER_ID  " + Environment.NewLine +
                   " AND  " + Environment.NewLine +
                   " CF.EAP=1;";
        }
        //To ungareade GROUP_PC_VIEW_bR,GROUP_USER_VIEW_BR
        public string GROUP_PC_VIEW_BR()
        {
            // Same text as GROUP_PC_VIEW except for the view name and the final test, which is
            // CF.EBR=1 instead of CF.EAP=1. So a computer with EBR=1 but EAP=0 appears here and
            // not there.
            return " CREATE VIEW GROUP_PC_VIEW_BR(  " + Environment.NewLine +
                "   GROUP_ID,  " + Environment.NewLine +
                "   GROUP_NAME,  " + Environment.NewLine +
                "   PARENT_ID,  " + Environment.NewLine +
                "   COMPUTER_ID,  " + Environment.NewLine +
                "   COMPUTER_NAME,  " + Environment.NewLine +
                "   USER_ID,  " + Environment.NewLine +
                "   USER_NAME,  " + Environment.NewLine +
                "   COMPUTER_USER_ID)  " + Environment.NewLine +
                " AS  " + Environment.NewLine +
                " SELECT GT.GROUP_ID AS GROUP_ID,GROUP_NAME,PARENT_ID,CT.COMPUTER_ID AS COMPUTER_ID,CT.COMPUTER_NAME AS COMPUTER_NAME,  " + Environment.NewLine +
                " UT.USER_ID AS USER_ID,UT.USER_NAME AS USER_NAME,  " + Environment.NewLine +
                " CUT.COMPUTER_USER_ID AS COMPUTER_USER_ID  " + Environment.NewLine +
                " FROM  " + Environment.NewLine +
                " GROUP_TABLE GT,COMPUTER_TABLE CT,USER_TABLE UT,COMPUTER_USER_TABLE CUT,COMPUTER_FEATURES CF  " + Environment.NewLine +
                " WHERE  " + Environment.NewLine +
                " GT.GROUP_ID=CT.GROUP_ID  " + Environment.NewLine +
                " AND  " + Environment.NewLine +
                " GROUP_TYPE=0  " + Environment.NewLine +
                " AND  " + Environment.NewLine +
                " CUT.COMPUTER_ID=CT.COMPUTER_ID  " + Environment.NewLine +
                " AND  " + Environment.NewLine +
                " CUT.USER_ID= UT.USER_ID  " + Environment.NewLine +
                " AND CT.COMPUTER_ID=CF.COMPUTER_ID AND  " + Environment.NewLine +
                " CUT.COMPUTER_ID =CF.COMPUTER_ID  " + Environment.NewLine +
                " AND  " + Environment.NewLine +
                " CF.EBR=1;";
        }
        /// <summary>
        /// Returns GROUP_USER_VIEW's statement with the view named GROUP_USER_VIEW_BR and the
        /// feature test switched to CF.EBR=1. The group still comes from the user's GROUP_ID with
        /// GROUP_TYPE=1.
        /// </summary>
        public string GROUP_USER_VIEW_BR()
        {
            // Plain CREATE VIEW fails in Firebird when a view of that name already exists, so
            // running this text a second time on the same database raises an error.
            return " CREATE VIEW GROUP_USER_VIEW_BR(  " + Environment.NewLine +
                   "   GROUP_ID,  " + Environment.NewLine +
                   "   GROUP_NAME,  " + Environment.NewLine +
                   "   PARENT_ID,  " + Environment.NewLine +
                   "   COMPUTER_ID,  " + Environment.NewLine +
                   "   COMPUTER_NAME,  " + Environment.NewLine +
                   "   USER_ID,  " + Environment.NewLine +
                   "   USER_NAME,  " + Environment.NewLine +
                   "   COMPUTER_USER_ID)  " + Environment.NewLine +
                " AS  " + Environment.NewLine +
                " SELECT GT.GROUP_ID AS GROUP_ID,GROUP_NAME,PARENT_ID,CT.COMPUTER_ID AS COMPUTER_ID,CT.COMPUTER_NAME AS COMPUTER_NAME,  " + Environment.NewLine +
                " UT.USER_ID AS USER_ID,UT.USER_NAME AS USER_NAME,  " + Environment.NewLine +
                " CUT.COMPUTER_USER_ID AS COMPUTER_USER_ID  " + Environment.NewLine +
                " FROM  " + Environment.NewLine +
                " GROUP_TABLE GT,COMPUTER_TABLE CT,USER_TABLE UT,COMPUTER_USER_TABLE CUT,COMPUTER_FEATURES CF  " + Environment.NewLine +
                " WHERE  " + Environment.NewLine +
                " GT.GROUP_ID=UT.GROUP_ID  " + Environment.NewLine +
                " AND  " + Environment.NewLine +
                " GROUP_TYPE=1  " + Environment.NewLine +
                " AND  " + Environment.NewLine +
                " CUT.COMPUTER_ID=CT.COMPUTER_ID  " + Environment.NewLine +
                " AND  " + Environment.NewLine +
                " CUT.USER_ID= UT.USER_ID  " + Environment.NewLine +
                " AND CT.COMPUTER_ID=CF.COMPUTER_ID AND  " + Environment.NewLine +
                " CUT.COMPUTER_ID =CF.COMPUTER_ID  " + Environment.NewLine +
                " AND  " + Environment.NewLine +
                " CF.EBR=1;";
        }
        /// <summary>
        /// Returns GROUP_TOPN_VIEW_AP's statement under the name GROUP_TOPN_VIEW_BR, filtering on
        /// CF.EBR=1 instead of EAP.
        /// </summary>
        public string GROUP_TOPN_VIEW_BR()
        {
            // The Environment.NewLine pieces only split the SQL text into lines, and the parser
            // reads them as whitespace. Each fragment also carries its own surrounding spaces, so
            // tokens never run together when the fragments are joined.
            return " CREATE VIEW GROUP_TOPN_VIEW_BR(  " + Environment.NewLine +
                   "   COMPUTER_ID,  " + Environment.NewLine +
                   "   COMPUTER_NAME,  " + Environment.NewLine +
                   "   GROUP_ID,  " + Environment.NewLine +
                   "   COMPUTER_USER_ID)  " + Environment.NewLine +
                   " AS  " + Environment.NewLine +
                   " SELECT CT.COMPUTER_ID AS COMPUTER_ID,CT.COMPUTER_NAME AS COMPUTER_NAME,CT.GROUP_ID AS GROUP_ID,  " + Environment.NewLine +
                   " CUT.COMPUTER_USER_ID AS COMPUTER_USER_ID  " + Environment.NewLine +
                   " FROM  " + Environment.NewLine +
                   " COMPUTER_TABLE CT,COMPUTER_USER_TABLE CUT,COMPUTER_FEATURES CF  " + Environment.NewLine +
                   " WHERE  " + Environment.NewLine +
                   " CUT.COMPUTER_ID=CT.COMPUTER_ID  " + Environment.NewLine +
                   " AND  " + Environment.NewLine +
                   " CT.COMPUTER_ID=CF.COMPUTER_ID  " + Environment.NewLine +
                   " AND  " + Environment.NewLine +
                   " CUT.COMPUTER_ID =CF.COMPUTER_ID  " + Environment.NewLine +
                   " AND  " + Environment.NewLine +
                   " CF.EBR=1;";
        }
        /// <summary>
        /// Returns the user-based top-N view for the EBR set, which exposes USER_ID, USER_NAME and
        /// the user's own GROUP_ID in place of computer fields.
        /// </summary>
        public string GROUP_TOPN_VIEW_USER_BR()
        {
            // COMPUTER_TABLE is not joined; COMPUTER_FEATURES is reached directly from the link's
            // COMPUTER_ID. A link whose computer has EBR=0 gives no row, so a user whose linked
            // computers all lack EBR=1 does not appear.
            return " CREATE VIEW GROUP_TOPN_VIEW_USER_BR(  " + Environment.NewLine +
                   "   USER_ID,  " + Environment.NewLine +
                   "   USER_NAME,  " + Environment.NewLine +
                   "   GROUP_ID,  " + Environment.NewLine +
                   "   COMPUTER_USER_ID)  " + Environment.NewLine +
                   " AS  " + Environment.NewLine +
                   " SELECT UT.USER_ID AS USER_ID,UT.USER_NAME AS USER_NAME,UT.GROUP_ID AS GROUP_ID,  " + Environment.NewLine +
                   " CUT.COMPUTER_USER_ID AS COMPUTER_USER_ID  " + Environment.NewLine +
                   " FROM  " + Environment.NewLine +
                   " USER_TABLE UT,COMPUTER_USER_TABLE CUT,COMPUTER_FEATURES CF  " + Environment.NewLine +
                   " WHERE  " + Environment.NewLine +
                   " CUT.USER_ID=UT.USER_ID  " + Environment.NewLine +
                   " AND  " + Environment.NewLine +
                   " CUT.COMPUTER_ID=CF.COMPUTER_ID  " + Environment.NewLine +
                   " AND  " + Environment.NewLine +
                   " CF.EBR=1;";
        }
    }
}
