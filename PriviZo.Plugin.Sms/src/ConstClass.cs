using System.Windows.Forms;




namespace PriviZo.Plugin
{
    /// <summary>
    /// Names and paths for the on-device message database and its queries.
    /// </summary>
    internal static class ConstClass
    {
        //短信库
        internal const string SmsDbFileName = "mmssms.db";
        //会话
        internal const string SelThreadsSql = "Select _id from [threads]";

        /// <summary>
        /// Sorting by thread_id keeps each conversation's messages together.
        /// </summary>
        internal const string SelSmsSql = "Select _id,thread_id,address,person,date,type,body from [sms] order by "
                                + " thread_id asc";

        internal const string RemoPathName = "/data/data/com.android.providers.telephony/databases/mmssms.db";

        /// <summary>
        /// No WHERE clause, so this removes every row unless the caller appends a condition.
        /// </summary>
        internal const string DelSmsSql = "delete from [sms] ";

        /// <summary>
        /// {0} takes the new body text and {1} the message _id, filled in with string.Format.
        /// </summary>
        internal const string UpdateSmsSql = "UPDATE [SMS] SET body='{0}' WHERE _id={1}";
    }
}
