/*
 * Copies site-wide settings and front-end layout data from the data layer into entity objects for
 * callers. Each public method makes one call on a data-layer object held in a field, receives a
 * DataTable or DataSet, and copies its columns by name into LanleRia.Entities.AppInfo, PageDetails
 * or MenuItems objects. Single-record reads fill their entity only when exactly one row comes
 * back; otherwise the caller gets the object as newly constructed. The two front-end loaders read
 * tables by position from one DataSet. They fill caller-supplied objects and lists through ref
 * parameters, sorting menu rows into four lists by PageLevel. A NULL column becomes null, an empty
 * string or zero depending on the method, so the same property can hold a different empty value
 * depending on which read filled it.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using LanleRia.DAL;
using LanleRia.Entities;
using System.ComponentModel.DataAnnotations;

namespace LanleRia.BLL
{
    /// <summary>
    /// Holds no state beyond two data-layer objects created with the instance. Every method makes
    /// one call to one of them and then copies columns to properties, so an instance can be reused
    /// for any number of calls.
    /// </summary>
    public class AppInfo
    {
        #region Declaration

        /// <summary>
        /// Data-layer object behind every method here except FEGetCustomersPatners; it is created
        /// once per instance and reused on each call.
        /// </summary>
        private DAL.AppInfo _AppInfo = new DAL.AppInfo();
        /// <summary>
        /// Used only by FEGetCustomersPatners, which reads page content from the page-details data
        /// layer rather than the app-info one.
        /// </summary>
        private LanleRia.DAL.PageDetails _PageDetails = new LanleRia.DAL.PageDetails();
        #endregion

        #region Functions

        /// <summary>
        /// Passes the entity and the three logo strings straight to the data layer and returns its
        /// long result unchanged. Because the strings are ref, the caller sees whatever values the
        /// data layer leaves in LayoutLogo, faviconlogo and Loginlogo after the call. No validation
        /// or mapping happens in this layer.
        /// </summary>
        public long UpdateAppInfoDetails(LanleRia.Entities.AppInfo objAppInfo, ref string LayoutLogo, ref string faviconlogo, ref string Loginlogo)
        {
            return _AppInfo.UpdateAppInfoDetails(objAppInfo, ref LayoutLogo, ref faviconlogo, ref Loginlogo);
        }



        /// <summary>
        /// Delegates to the data layer. CompanyEmail is ref, so a value the data layer writes into
        /// it reaches the caller, and the long return value is passed back unchanged.
        /// </summary>
        public long GetAppInfoEmail(ref string CompanyEmail)
        {
            return _AppInfo.GetAppInfoEmail(ref CompanyEmail);
        }

        /// <summary>
        /// Reads the full settings record. The data layer overwrites the caller's Status, and
        /// Status then decides whether mapping happens: the entity is filled only when Status
        /// equals SPLogStatus.SP_Success and exactly one row came back. With zero rows, two or more
        /// rows, or any other status, the method still returns a new AppInfo with no columns
        /// copied. Callers must therefore check Status rather than test the result for null.
        /// </summary>
        public LanleRia.Entities.AppInfo GetAppInfoDetails(ref int Status)
        {
            DataTable dt = _AppInfo.GetAppInfoDetails(ref Status);

            LanleRia.Entities.AppInfo AppInfo = new LanleRia.Entities.AppInfo();
            // Status is tested before dt.Rows.Count, and && stops at the first false test, so on
            // an unsuccessful status the row count of dt is never read.
            if (Status == (int)SPLogStatus.SP_Success && dt.Rows.Count == 1)
            {

                // AppInfoId and SiteName have no DBNull guard. Convert.ToInt64 on DBNull throws,
                // while DBNull.ToString() returns an empty string, so a NULL SiteName arrives as
                // "" rather than null.
                AppInfo.AppInfoId = Convert.ToInt64(dt.Rows[0]["AppInfoId"]);
                AppInfo.SiteName = dt.Rows[0]["SiteName"].ToString();
                // Every optional text column follows this pattern: a database NULL maps to null
                // and anything else to its string form, so callers can tell an unset value from an
                // empty one.
                AppInfo.CompanyAddress = dt.Rows[0]["CompanyAddress"] != DBNull.Value ? dt.Rows[0]["CompanyAddress"].ToString() : null;
                AppInfo.CompanyWebSite = dt.Rows[0]["CompanyWebSite"] != DBNull.Value ? dt.Rows[0]["CompanyWebSite"].ToString() : null;
                AppInfo.CompanyEmail = dt.Rows[0]["CompanyEmail"] != DBNull.Value ? dt.Rows[0]["CompanyEmail"].ToString() : null;
                AppInfo.CompanyPhone = dt.Rows[0]["CompanyPhone"] != DBNull.Value ? dt.Rows[0]["CompanyPhone"].ToString() : null;
                AppInfo.PresidentEmail = dt.Rows[0]["PresidentEmail"] != DBNull.Value ? dt.Rows[0]["PresidentEmail"].ToString() : null;
                AppInfo.PresidentPhone = dt.Rows[0]["PresidentPhone"] != DBNull.Value ? dt.Rows[0]["PresidentPhone"].ToString() : null;
                AppInfo.SecretaryEmail = dt.Rows[0]["SecretaryEmail"] != DBNull.Value ? dt.Rows[0]["SecretaryEmail"].ToString() : null;
                AppInfo.SecretaryPhone = dt.Rows[0]["SecretaryPhone"] != DBNull.Value ? dt.Rows[0]["SecretaryPhone"].ToString() : null;
                AppInfo.CustomerCareNumber = dt.Rows[0]["CustomerCareNumber"] != DBNull.Value ? dt.Rows[0]["CustomerCareNumber"].ToString() : null;
                AppInfo.TollFreeNumber = dt.Rows[0]["TollFreeNumber"] != DBNull.Value ? dt.Rows[0]["TollFreeNumber"].ToString() : null;
                AppInfo.FacebookUrl = dt.Rows[0]["FacebookUrl"] != DBNull.Value ? dt.Rows[0]["FacebookUrl"].ToString() : null;
                AppInfo.TwitterUrl = dt.Rows[0]["TwitterUrl"] != DBNull.Value ? dt.Rows[0]["TwitterUrl"].ToString() : null;
                AppInfo.YoutubeUrl = dt.Rows[0]["YoutubeUrl"] != DBNull.Value ? dt.Rows[0]["YoutubeUrl"].ToString() : null;
                AppInfo.SupportEmail = dt.Rows[0]["SupportEmail"] != DBNull.Value ? dt.Rows[0]["SupportEmail"].ToString() : null;
                AppInfo.EnqueryEmail = dt.Rows[0]["EnqueryEmail"] != DBNull.Value ? dt.Rows[0]["EnqueryEmail"].ToString() : null;
                AppInfo.PageTitle = dt.Rows[0]["PageTitle"] != DBNull.Value ? dt.Rows[0]["PageTitle"].ToString() : null;
                AppInfo.MetaDescription = dt.Rows[0]["MetaDescription"] != DBNull.Value ? dt.Rows[0]["MetaDescription"].ToString() : null;
                AppInfo.MetaKeywords = dt.Rows[0]["MetaKeywords"] != DBNull.Value ? dt.Rows[0]["MetaKeywords"].ToString() : null;
                AppInfo.Topline = dt.Rows[0]["Topline"] != DBNull.Value ? dt.Rows[0]["Topline"].ToString() : null;
                // PageItems is converted through its string form: a stored 25 becomes "25" and
                // then 25. A NULL gives 0.
                AppInfo.PageItems = dt.Rows[0]["PageItems"] != DBNull.Value ? Convert.ToInt32(dt.Rows[0]["PageItems"].ToString()) : 0;
                AppInfo.UpdatedBy = dt.Rows[0]["UpdatedBy"] != DBNull.Value ? dt.Rows[0]["UpdatedBy"].ToString() : null;
                // UpdatedTime has no DBNull guard, so the row must carry a timestamp;
                // Convert.ToDateTime cannot convert DBNull and throws.
                AppInfo.UpdatedTime = Convert.ToDateTime(dt.Rows[0]["UpdatedTime"]);
                // Numeric optional columns fall back to 0 rather than null, so afterwards a
                // ChapterId of 0 cannot be told apart from a missing chapter.
                AppInfo.ChapterId = dt.Rows[0]["ChapterId"] != DBNull.Value ? Convert.ToInt64(dt.Rows[0]["ChapterId"]) : 0;
                AppInfo.BaseUrl = dt.Rows[0]["BaseUrl"] != DBNull.Value ? dt.Rows[0]["BaseUrl"].ToString() : null;
                AppInfo.UploadPath = dt.Rows[0]["UploadPath"] != DBNull.Value ? dt.Rows[0]["UploadPath"].ToString() : null;
                AppInfo.UserUploadPath = dt.Rows[0]["UserUploadPath"] != DBNull.Value ? dt.Rows[0]["UserUploadPath"].ToString() : null;
                AppInfo.UserSiteUrl = dt.Rows[0]["UserSiteUrl"] != DBNull.Value ? dt.Rows[0]["UserSiteUrl"].ToString() : null;
                AppInfo.ServerMapUrl = dt.Rows[0]["ServerMapUrl"] != DBNull.Value ? dt.Rows[0]["ServerMapUrl"].ToString() : null;
                AppInfo.AdminImageUrl = dt.Rows[0]["AdminImageUrl"] != DBNull.Value ? dt.Rows[0]["AdminImageUrl"].ToString() : null;

                // The columns from here to WhatsappNumber are read only by this method. The
                // chapter-scoped read and both front-end loaders never set these properties.
                AppInfo.AdminSiteUrl = dt.Rows[0]["AdminSiteUrl"] != DBNull.Value ? dt.Rows[0]["AdminSiteUrl"].ToString() : null;
                AppInfo.MailName = dt.Rows[0]["MailName"] != DBNull.Value ? dt.Rows[0]["MailName"].ToString() : null;
                AppInfo.SenderEmail = dt.Rows[0]["SenderEmail"] != DBNull.Value ? dt.Rows[0]["SenderEmail"].ToString() : null;
                AppInfo.MemberEmail = dt.Rows[0]["MemberEmail"] != DBNull.Value ? dt.Rows[0]["MemberEmail"].ToString() : null;
                AppInfo.ExhibitEmail = dt.Rows[0]["ExhibitEmail"] != DBNull.Value ? dt.Rows[0]["ExhibitEmail"].ToString() : null;
                AppInfo.EventsEmail = dt.Rows[0]["EventsEmail"] != DBNull.Value ? dt.Rows[0]["EventsEmail"].ToString() : null;
                AppInfo.ContactEmail = dt.Rows[0]["ContactEmail"] != DBNull.Value ? dt.Rows[0]["ContactEmail"].ToString() : null;
                AppInfo.DonationEmail = dt.Rows[0]["DonationEmail"] != DBNull.Value ? dt.Rows[0]["DonationEmail"].ToString() : null;
                AppInfo.VolunteerEmail = dt.Rows[0]["VolunteerEmail"] != DBNull.Value ? dt.Rows[0]["VolunteerEmail"].ToString() : null;
                AppInfo.SponsorshipEmail = dt.Rows[0]["SponsorshipEmail"] != DBNull.Value ? dt.Rows[0]["SponsorshipEmail"].ToString() : null;
                AppInfo.BrevoKey = dt.Rows[0]["BrevoKey"] != DBNull.Value ? dt.Rows[0]["BrevoKey"].ToString() : null;
                // Version columns go through Convert.ToInt32, which accepts any numeric value that
                // fits in an int and throws OverflowException on a larger one. A NULL reads as 0.
                AppInfo.AndroidVersion = dt.Rows[0]["AndroidVersion"] != DBNull.Value ? Convert.ToInt32(dt.Rows[0]["AndroidVersion"]) : 0;
                AppInfo.IOSVersion = dt.Rows[0]["IOSVersion"] != DBNull.Value ? Convert.ToInt32(dt.Rows[0]["IOSVersion"]) : 0;
                AppInfo.DesktopVersion = dt.Rows[0]["DesktopVersion"] != DBNull.Value ? Convert.ToInt32(dt.Rows[0]["DesktopVersion"]) : 0;
                AppInfo.AppUpdate = dt.Rows[0]["AppUpdate"] != DBNull.Value ? dt.Rows[0]["AppUpdate"].ToString() : null;
                AppInfo.CapchaSiteKey = dt.Rows[0]["CapchaSiteKey"] != DBNull.Value ? dt.Rows[0]["CapchaSiteKey"].ToString() : null;
                AppInfo.CapchaSecreatKey = dt.Rows[0]["CapchaSecreatKey"] != DBNull.Value ? dt.Rows[0]["CapchaSecreatKey"].ToString() : null;
                // ShowCapcha is kept as text, not converted to a bool, so whatever string the
                // column holds reaches the caller unchanged.
                AppInfo.ShowCapcha = dt.Rows[0]["ShowCapcha"] != DBNull.Value ? dt.Rows[0]["ShowCapcha"].ToString() : null;
                AppInfo.GooglePlusUrl = dt.Rows[0]["GooglePlusUrl"] != DBNull.Value ? dt.Rows[0]["GooglePlusUrl"].ToString() : null;
                AppInfo.InstagramUrl = dt.Rows[0]["InstagramUrl"] != DBNull.Value ? dt.Rows[0]["InstagramUrl"].ToString() : null;
                AppInfo.WhatsappNumber = dt.Rows[0]["WhatsappNumber"] != DBNull.Value ? dt.Rows[0]["WhatsappNumber"].ToString() : null;
            }

            // Returned on every path, so the result is never null even when nothing was copied.
            return AppInfo;
        }


        /// <summary>
        /// Same read as GetAppInfoDetails, but scoped by ChapterId and with the same
        /// success-and-one-row gate. It copies only the columns up to ChapterId. BaseUrl, the
        /// upload paths, the mail addresses, the keys and the app versions are not read here, so
        /// those properties keep the values a new AppInfo has.
        /// </summary>
        public LanleRia.Entities.AppInfo GetAppInfoDetailsByChapterId(long ChapterId, ref int Status)
        {
            // The chapter id goes to the data layer unchanged; no range check is made here, so 0
            // or a negative id is passed through as is.
            DataTable dt = _AppInfo.GetAppInfoDetailsByChapterId(ChapterId, ref Status);

            LanleRia.Entities.AppInfo AppInfo = new LanleRia.Entities.AppInfo();
            // Same gate as GetAppInfoDetails: Status is tested first, then the row count must be
            // exactly one.
            if (Status == (int)SPLogStatus.SP_Success && dt.Rows.Count == 1)
            {

                AppInfo.AppInfoId = Convert.ToInt64(dt.Rows[0]["AppInfoId"]);
                // SiteName is copied without a guard, so a NULL arrives as "". Every other text
                // column in this block maps NULL to null.
                AppInfo.SiteName = dt.Rows[0]["SiteName"].ToString();
                AppInfo.CompanyAddress = dt.Rows[0]["CompanyAddress"] != DBNull.Value ? dt.Rows[0]["CompanyAddress"].ToString() : null;
                AppInfo.CompanyWebSite = dt.Rows[0]["CompanyWebSite"] != DBNull.Value ? dt.Rows[0]["CompanyWebSite"].ToString() : null;
                AppInfo.CompanyEmail = dt.Rows[0]["CompanyEmail"] != DBNull.Value ? dt.Rows[0]["CompanyEmail"].ToString() : null;
                AppInfo.CompanyPhone = dt.Rows[0]["CompanyPhone"] != DBNull.Value ? dt.Rows[0]["CompanyPhone"].ToString() : null;
                AppInfo.PresidentEmail = dt.Rows[0]["PresidentEmail"] != DBNull.Value ? dt.Rows[0]["PresidentEmail"].ToString() : null;
                AppInfo.PresidentPhone = dt.Rows[0]["PresidentPhone"] != DBNull.Value ? dt.Rows[0]["PresidentPhone"].ToString() : null;
                AppInfo.SecretaryEmail = dt.Rows[0]["SecretaryEmail"] != DBNull.Value ? dt.Rows[0]["SecretaryEmail"].ToString() : null;
                AppInfo.SecretaryPhone = dt.Rows[0]["SecretaryPhone"] != DBNull.Value ? dt.Rows[0]["SecretaryPhone"].ToString() : null;
                AppInfo.CustomerCareNumber = dt.Rows[0]["CustomerCareNumber"] != DBNull.Value ? dt.Rows[0]["CustomerCareNumber"].ToString() : null;
                AppInfo.TollFreeNumber = dt.Rows[0]["TollFreeNumber"] != DBNull.Value ? dt.Rows[0]["TollFreeNumber"].ToString() : null;
                AppInfo.FacebookUrl = dt.Rows[0]["FacebookUrl"] != DBNull.Value ? dt.Rows[0]["FacebookUrl"].ToString() : null;
                AppInfo.TwitterUrl = dt.Rows[0]["TwitterUrl"] != DBNull.Value ? dt.Rows[0]["TwitterUrl"].ToString() : null;
                AppInfo.YoutubeUrl = dt.Rows[0]["YoutubeUrl"] != DBNull.Value ? dt.Rows[0]["YoutubeUrl"].ToString() : null;
                AppInfo.SupportEmail = dt.Rows[0]["SupportEmail"] != DBNull.Value ? dt.Rows[0]["SupportEmail"].ToString() : null;
                AppInfo.EnqueryEmail = dt.Rows[0]["EnqueryEmail"] != DBNull.Value ? dt.Rows[0]["EnqueryEmail"].ToString() : null;
                AppInfo.PageTitle = dt.Rows[0]["PageTitle"] != DBNull.Value ? dt.Rows[0]["PageTitle"].ToString() : null;
                AppInfo.MetaDescription = dt.Rows[0]["MetaDescription"] != DBNull.Value ? dt.Rows[0]["MetaDescription"].ToString() : null;
                AppInfo.MetaKeywords = dt.Rows[0]["MetaKeywords"] != DBNull.Value ? dt.Rows[0]["MetaKeywords"].ToString() : null;
                AppInfo.Topline = dt.Rows[0]["Topline"] != DBNull.Value ? dt.Rows[0]["Topline"].ToString() : null;
                AppInfo.PageItems = dt.Rows[0]["PageItems"] != DBNull.Value ? Convert.ToInt32(dt.Rows[0]["PageItems"].ToString()) : 0;
                AppInfo.UpdatedBy = dt.Rows[0]["UpdatedBy"] != DBNull.Value ? dt.Rows[0]["UpdatedBy"].ToString() : null;
                // UpdatedTime is unguarded here too, so a NULL timestamp throws before ChapterId
                // is reached.
                AppInfo.UpdatedTime = Convert.ToDateTime(dt.Rows[0]["UpdatedTime"]);
                // ChapterId is read back from the row rather than copied from the argument, so the
                // result reflects what the data layer returned. A NULL column gives 0.
                AppInfo.ChapterId = dt.Rows[0]["ChapterId"] != DBNull.Value ? Convert.ToInt64(dt.Rows[0]["ChapterId"]) : 0;
            }

            return AppInfo;
        }

        /// <summary>
        /// Loads everything a front-end page needs in one data-layer call and spreads it over the
        /// caller's objects. The DataSet is read by position: tables 0 to 2 and 7 each fill one
        /// PageDetails, table 3 feeds four menu lists by level, table 4 the footer list, table 5
        /// the settings and table 6 the quick links. Nothing is returned; results exist only in the
        /// ref arguments. Those arguments must already be instantiated, because the code sets
        /// properties and calls Add on them without creating them. The data layer sets status, but
        /// this method does not consult it.
        /// </summary>
        public void FEFinalGetListInitialLoad(ref LanleRia.Entities.PageDetails objRealWorldInnerPages, ref LanleRia.Entities.PageDetails objRealTransformingInnerPages, ref LanleRia.Entities.PageDetails objRealApplicationsInnerPages, ref List<LanleRia.Entities.MenuItems> lstMenuItems, ref List<LanleRia.Entities.MenuItems> lstMenuItems2, ref List<LanleRia.Entities.MenuItems> lstMenuItems3, ref List<LanleRia.Entities.MenuItems> lstMenuItems4, ref List<LanleRia.Entities.MenuItems> FooterMenuItems, ref LanleRia.Entities.AppInfo objAppInfo, ref List<LanleRia.Entities.MenuItems> QuickLinkItems, ref LanleRia.Entities.PageDetails objCustomPatnersInnerPages, ref int status)
        {


            // Table order is the contract with the data layer. The code indexes Tables[0] through
            // Tables[7], so the DataSet must contain at least eight tables. Reordering result sets
            // on the data side would feed rows into the wrong outputs or fail on missing columns.
            DataSet ds = _AppInfo.FEFinalGetListInitialLoad(ref status);
            // Each single-page section is filled only when its table has exactly one row; with
            // none or several, the caller's object is left as passed in.
            if (ds.Tables[0].Rows.Count == 1)
            {
                //RealWorldInnerPages
                DataTable dt = ds.Tables[0];
                // Heading and Description go through ToString(), so a NULL arrives as an empty
                // string, while a NULL PageDetailId makes Convert.ToInt64 throw.
                objRealWorldInnerPages.PageDetailId = Convert.ToInt64(dt.Rows[0]["PageDetailId"]);
                objRealWorldInnerPages.Heading = dt.Rows[0]["Heading"].ToString();
                objRealWorldInnerPages.Description = dt.Rows[0]["Description"].ToString();
            }
            if (ds.Tables[1].Rows.Count == 1)
            {
                //RealTransformingInnerPages
                DataTable dt1 = ds.Tables[1];
                objRealTransformingInnerPages.PageDetailId = Convert.ToInt64(dt1.Rows[0]["PageDetailId"]);
                objRealTransformingInnerPages.Heading = dt1.Rows[0]["Heading"].ToString();
                objRealTransformingInnerPages.Description = dt1.Rows[0]["Description"].ToString();
            }
            if (ds.Tables[2].Rows.Count == 1)
            {
                //RealApplicationsInnerPages
                DataTable dt2 = ds.Tables[2];
                objRealApplicationsInnerPages.PageDetailId = Convert.ToInt64(dt2.Rows[0]["PageDetailId"]);
                objRealApplicationsInnerPages.Heading = dt2.Rows[0]["Heading"].ToString();
                objRealApplicationsInnerPages.Description = dt2.Rows[0]["Description"].ToString();
            }
            // The Count check only skips an empty loop. Each row is tested against levels 1 to 4
            // and copied into the matching list; a row whose PageLevel has any other value is
            // dropped. Within each list, rows keep their order from the table, so any ordering by
            // Position has to come from the data layer.
            if (ds.Tables[3].Rows.Count != 0)
            {
                foreach (DataRow dr in ds.Tables[3].Rows)
                {
                    // The four level blocks repeat the same mapping and differ only in the target
                    // list. A change to one column mapping has to be made in all four, and in the
                    // footer and quick-link loops below.
                    if (Convert.ToInt32(dr["PageLevel"]) == 1)
                    {
                        LanleRia.Entities.MenuItems objMenuItem = new LanleRia.Entities.MenuItems();
                        objMenuItem.MenuItemId = Convert.ToInt64(dr["MenuItemId"]);
                        objMenuItem.DisplayName = dr["DisplayName"].ToString();
                        // In menu rows a NULL text column becomes an empty string, except IdPath,
                        // which becomes "0", and numeric columns become 0. Unlike the settings
                        // reads, no menu property is set to null.
                        objMenuItem.PageLevel = dr["PageLevel"] != DBNull.Value ? Convert.ToInt32(dr["PageLevel"]) : 1;
                        objMenuItem.PageParentId = dr["PageParentId"] != DBNull.Value ? Convert.ToInt64(dr["PageParentId"]) : 0;
                        objMenuItem.IdPath = dr["IdPath"] != DBNull.Value ? dr["IdPath"].ToString() : "0";
                        objMenuItem.Position = dr["Position"] != DBNull.Value ? Convert.ToInt32(dr["Position"]) : 0;
                        objMenuItem.PageDetailId = dr["PageDetailId"] != DBNull.Value ? Convert.ToInt64(dr["PageDetailId"].ToString()) : 0;
                        objMenuItem.Heading = dr["Heading"] != DBNull.Value ? dr["Heading"].ToString() : "";
                        objMenuItem.PageUrl = dr["PageUrl"] != DBNull.Value ? dr["PageUrl"].ToString() : "";
                        objMenuItem.Target = dr["Target"] != DBNull.Value ? dr["Target"].ToString() : "";
                        objMenuItem.DocumentUrl = dr["DocumentUrl"] != DBNull.Value ? dr["DocumentUrl"].ToString() : "";
                        // ParentActive is converted from text. When the column comes back as a
                        // bool, its string is "True" or "False", which Convert.ToBoolean parses
                        // without regard to case. A string such as "1" would throw
                        // FormatException.
                        objMenuItem.ParentActive = dr["ParentActive"] != DBNull.Value ? Convert.ToBoolean(dr["ParentActive"].ToString()) : false;
                        objMenuItem.SubMenuItemCount = dr["SubMenuItemCount"] != DBNull.Value ? Convert.ToInt32(dr["SubMenuItemCount"].ToString()) : 0;
                        objMenuItem.OtherUrl = dr["OtherUrl"] != DBNull.Value ? dr["OtherUrl"].ToString() : "";
                        lstMenuItems.Add(objMenuItem);
                    }

                    // Each level is tested with a separate if rather than else-if, so PageLevel is
                    // converted again for every test. A row still lands in at most one list
                    // because the four values are distinct.
                    if (Convert.ToInt32(dr["PageLevel"]) == 2)
                    {
                        LanleRia.Entities.MenuItems objMenuItem2 = new LanleRia.Entities.MenuItems();
                        objMenuItem2.MenuItemId = Convert.ToInt64(dr["MenuItemId"]);
                        objMenuItem2.DisplayName = dr["DisplayName"].ToString();
                        objMenuItem2.PageLevel = dr["PageLevel"] != DBNull.Value ? Convert.ToInt32(dr["PageLevel"]) : 1;
                        objMenuItem2.PageParentId = dr["PageParentId"] != DBNull.Value ? Convert.ToInt64(dr["PageParentId"]) : 0;
                        objMenuItem2.IdPath = dr["IdPath"] != DBNull.Value ? dr["IdPath"].ToString() : "0";
                        objMenuItem2.Position = dr["Position"] != DBNull.Value ? Convert.ToInt32(dr["Position"]) : 0;
                        objMenuItem2.PageDetailId = dr["PageDetailId"] != DBNull.Value ? Convert.ToInt64(dr["PageDetailId"].ToString()) : 0;
                        objMenuItem2.Heading = dr["Heading"] != DBNull.Value ? dr["Heading"].ToString() : "";
                        objMenuItem2.PageUrl = dr["PageUrl"] != DBNull.Value ? dr["PageUrl"].ToString() : "";
                        objMenuItem2.Target = dr["Target"] != DBNull.Value ? dr["Target"].ToString() : "";
                        objMenuItem2.DocumentUrl = dr["DocumentUrl"] != DBNull.Value ? dr["DocumentUrl"].ToString() : "";
                        objMenuItem2.ParentActive = dr["ParentActive"] != DBNull.Value ? Convert.ToBoolean(dr["ParentActive"].ToString()) : false;
                        objMenuItem2.SubMenuItemCount = dr["SubMenuItemCount"] != DBNull.Value ? Convert.ToInt32(dr["SubMenuItemCount"].ToString()) : 0;
                        objMenuItem2.OtherUrl = dr["OtherUrl"] != DBNull.Value ? dr["OtherUrl"].ToString() : "";
                        lstMenuItems2.Add(objMenuItem2);
                    }
                    if (Convert.ToInt32(dr["PageLevel"]) == 3)
                    {
                        LanleRia.Entities.MenuItems objMenuItem3 = new LanleRia.Entities.MenuItems();
                        objMenuItem3.MenuItemId = Convert.ToInt64(dr["MenuItemId"]);
                        objMenuItem3.DisplayName = dr["DisplayName"].ToString();
                        objMenuItem3.PageLevel = dr["PageLevel"] != DBNull.Value ? Convert.ToInt32(dr["PageLevel"]) : 1;
                        objMenuItem3.PageParentId = dr["PageParentId"] != DBNull.Value ? Convert.ToInt64(dr["PageParentId"]) : 0;
                        objMenuItem3.IdPath = dr["IdPath"] != DBNull.Value ? dr["IdPath"].ToString() : "0";
                        objMenuItem3.Position = dr["Position"] != DBNull.Value ? Convert.ToInt32(dr["Position"]) : 0;
                        objMenuItem3.PageDetailId = dr["PageDetailId"] != DBNull.Value ? Convert.ToInt64(dr["PageDetailId"].ToString()) : 0;
                        objMenuItem3.Heading = dr["Heading"] != DBNull.Value ? dr["Heading"].ToString() : "";
                        objMenuItem3.PageUrl = dr["PageUrl"] != DBNull.Value ? dr["PageUrl"].ToString() : "";
                        objMenuItem3.Target = dr["Target"] != DBNull.Value ? dr["Target"].ToString() : "";
                        objMenuItem3.DocumentUrl = dr["DocumentUrl"] != DBNull.Value ? dr["DocumentUrl"].ToString() : "";
                        objMenuItem3.ParentActive = dr["ParentActive"] != DBNull.Value ? Convert.ToBoolean(dr["ParentActive"].ToString()) : false;
                        objMenuItem3.SubMenuItemCount = dr["SubMenuItemCount"] != DBNull.Value ? Convert.ToInt32(dr["SubMenuItemCount"].ToString()) : 0;
                        objMenuItem3.OtherUrl = dr["OtherUrl"] != DBNull.Value ? dr["OtherUrl"].ToString() : "";
                        lstMenuItems3.Add(objMenuItem3);
                    }
                    if (Convert.ToInt32(dr["PageLevel"]) == 4)
                    {
                        LanleRia.Entities.MenuItems objMenuItem4 = new LanleRia.Entities.MenuItems();
                        objMenuItem4.MenuItemId = Convert.ToInt64(dr["MenuItemId"]);
                        objMenuItem4.DisplayName = dr["DisplayName"].ToString();
                        objMenuItem4.PageLevel = dr["PageLevel"] != DBNull.Value ? Convert.ToInt32(dr["PageLevel"]) : 1;
                        objMenuItem4.PageParentId = dr["PageParentId"] != DBNull.Value ? Convert.ToInt64(dr["PageParentId"]) : 0;
                        objMenuItem4.IdPath = dr["IdPath"] != DBNull.Value ? dr["IdPath"].ToString() : "0";
                        objMenuItem4.Position = dr["Position"] != DBNull.Value ? Convert.ToInt32(dr["Position"]) : 0;
                        objMenuItem4.PageDetailId = dr["PageDetailId"] != DBNull.Value ? Convert.ToInt64(dr["PageDetailId"].ToString()) : 0;
                        objMenuItem4.Heading = dr["Heading"] != DBNull.Value ? dr["Heading"].ToString() : "";
                        objMenuItem4.PageUrl = dr["PageUrl"] != DBNull.Value ? dr["PageUrl"].ToString() : "";
                        objMenuItem4.Target = dr["Target"] != DBNull.Value ? dr["Target"].ToString() : "";
                        objMenuItem4.DocumentUrl = dr["DocumentUrl"] != DBNull.Value ? dr["DocumentUrl"].ToString() : "";
                        objMenuItem4.ParentActive = dr["ParentActive"] != DBNull.Value ? Convert.ToBoolean(dr["ParentActive"].ToString()) : false;
                        objMenuItem4.SubMenuItemCount = dr["SubMenuItemCount"] != DBNull.Value ? Convert.ToInt32(dr["SubMenuItemCount"].ToString()) : 0;
                        objMenuItem4.OtherUrl = dr["OtherUrl"] != DBNull.Value ? dr["OtherUrl"].ToString() : "";
                        lstMenuItems4.Add(objMenuItem4);
                    }
                }
            }
            // An empty footer table leaves FooterMenuItems as passed in. None of the lists is ever
            // cleared, so items already in them stay ahead of the new rows.
            if (ds.Tables[4].Rows.Count != 0)
            {
                foreach (DataRow dr in ds.Tables[4].Rows)
                {
                    // Footer rows are not split by level: every row becomes one item in
                    // FooterMenuItems whatever its PageLevel, and unlike the header menu items
                    // they also carry ParentPageName.
                    LanleRia.Entities.MenuItems objMenuItemFotter = new LanleRia.Entities.MenuItems();
                    objMenuItemFotter.MenuItemId = Convert.ToInt64(dr["MenuItemId"]);
                    objMenuItemFotter.DisplayName = dr["DisplayName"].ToString();
                    objMenuItemFotter.PageLevel = dr["PageLevel"] != DBNull.Value ? Convert.ToInt32(dr["PageLevel"]) : 1;
                    objMenuItemFotter.PageParentId = dr["PageParentId"] != DBNull.Value ? Convert.ToInt64(dr["PageParentId"]) : 0;
                    objMenuItemFotter.IdPath = dr["IdPath"] != DBNull.Value ? dr["IdPath"].ToString() : "0";
                    objMenuItemFotter.Position = dr["Position"] != DBNull.Value ? Convert.ToInt32(dr["Position"]) : 0;
                    objMenuItemFotter.PageDetailId = dr["PageDetailId"] != DBNull.Value ? Convert.ToInt64(dr["PageDetailId"].ToString()) : 0;
                    objMenuItemFotter.Heading = dr["Heading"] != DBNull.Value ? dr["Heading"].ToString() : "";
                    objMenuItemFotter.ParentPageName = dr["ParentPageName"] != DBNull.Value ? dr["ParentPageName"].ToString() : "";
                    objMenuItemFotter.PageUrl = dr["PageUrl"] != DBNull.Value ? dr["PageUrl"].ToString() : "";
                    objMenuItemFotter.Target = dr["Target"] != DBNull.Value ? dr["Target"].ToString() : "";
                    objMenuItemFotter.DocumentUrl = dr["DocumentUrl"] != DBNull.Value ? dr["DocumentUrl"].ToString() : "";
                    objMenuItemFotter.ParentActive = dr["ParentActive"] != DBNull.Value ? Convert.ToBoolean(dr["ParentActive"].ToString()) : false;
                    objMenuItemFotter.SubMenuItemCount = dr["SubMenuItemCount"] != DBNull.Value ? Convert.ToInt32(dr["SubMenuItemCount"].ToString()) : 0;
                    objMenuItemFotter.OtherUrl= dr["OtherUrl"] != DBNull.Value ? dr["OtherUrl"].ToString() : "";
                    FooterMenuItems.Add(objMenuItemFotter);
                }
            }
            // Settings are copied only when there is exactly one row; with zero rows, or two or
            // more, objAppInfo is left as passed in.
            if (ds.Tables[5].Rows.Count != 0)
            {
                if (ds.Tables[5].Rows.Count == 1)
                {
                    // Most columns here use plain ToString(), so NULL text arrives as an empty
                    // string rather than the null that GetAppInfoDetails produces. Only PageItems,
                    // PresidentPhone and BaseUrl are guarded, and AppInfoId and UpdatedTime still
                    // throw on NULL.
                    objAppInfo.AppInfoId = Convert.ToInt64(ds.Tables[5].Rows[0]["AppInfoId"]);
                    objAppInfo.SiteName = ds.Tables[5].Rows[0]["SiteName"].ToString();
                    objAppInfo.CompanyAddress = ds.Tables[5].Rows[0]["CompanyAddress"].ToString();
                    objAppInfo.CompanyWebSite = ds.Tables[5].Rows[0]["CompanyWebSite"].ToString();
                    objAppInfo.CompanyEmail = ds.Tables[5].Rows[0]["CompanyEmail"].ToString();
                    objAppInfo.CompanyPhone = ds.Tables[5].Rows[0]["CompanyPhone"].ToString();
                    objAppInfo.CustomerCareNumber = ds.Tables[5].Rows[0]["CustomerCareNumber"].ToString();
                    objAppInfo.TollFreeNumber = ds.Tables[5].Rows[0]["TollFreeNumber"].ToString();
                    objAppInfo.FacebookUrl = ds.Tables[5].Rows[0]["FacebookUrl"].ToString();
                    objAppInfo.TwitterUrl = ds.Tables[5].Rows[0]["TwitterUrl"].ToString();
                    objAppInfo.YoutubeUrl = ds.Tables[5].Rows[0]["YoutubeUrl"].ToString();
                    objAppInfo.SupportEmail = ds.Tables[5].Rows[0]["SupportEmail"].ToString();
                    objAppInfo.EnqueryEmail = ds.Tables[5].Rows[0]["EnqueryEmail"].ToString();
                    objAppInfo.PageTitle = ds.Tables[5].Rows[0]["PageTitle"].ToString();
                    objAppInfo.MetaDescription = ds.Tables[5].Rows[0]["MetaDescription"].ToString();
                    objAppInfo.MetaKeywords = ds.Tables[5].Rows[0]["MetaKeywords"].ToString();
                    objAppInfo.Topline = ds.Tables[5].Rows[0]["Topline"].ToString();
                    // PageItems is converted directly with Convert.ToInt64 rather than through a
                    // string: a stored 10 gives 10 and a NULL gives 0.
                    objAppInfo.PageItems = ds.Tables[5].Rows[0]["PageItems"] != DBNull.Value ? Convert.ToInt64(ds.Tables[5].Rows[0]["PageItems"]) : 0;
                    // Only this subset of settings is copied. Properties such as ChapterId, the
                    // upload paths and the contact mailboxes keep whatever the caller's object
                    // already held.
                    objAppInfo.UpdatedTime = Convert.ToDateTime(ds.Tables[5].Rows[0]["UpdatedTime"]);
                    objAppInfo.PresidentPhone = ds.Tables[5].Rows[0]["PresidentPhone"] != DBNull.Value ? ds.Tables[5].Rows[0]["PresidentPhone"].ToString() : "";
                    objAppInfo.BaseUrl = ds.Tables[5].Rows[0]["BaseUrl"] != DBNull.Value ? ds.Tables[5].Rows[0]["BaseUrl"].ToString() : "";
                }
            }
            if (ds.Tables[6].Rows.Count != 0)
            {
                // Quick links map like footer rows: every row, in table order and with
                // ParentPageName, goes into QuickLinkItems without level filtering.
                foreach (DataRow dr in ds.Tables[6].Rows)
                {
                    LanleRia.Entities.MenuItems objMenuItemQuickLink = new LanleRia.Entities.MenuItems();
                    objMenuItemQuickLink.MenuItemId = Convert.ToInt64(dr["MenuItemId"]);
                    objMenuItemQuickLink.DisplayName = dr["DisplayName"].ToString();
                    objMenuItemQuickLink.PageLevel = dr["PageLevel"] != DBNull.Value ? Convert.ToInt32(dr["PageLevel"]) : 1;
                    objMenuItemQuickLink.PageParentId = dr["PageParentId"] != DBNull.Value ? Convert.ToInt64(dr["PageParentId"]) : 0;
                    objMenuItemQuickLink.IdPath = dr["IdPath"] != DBNull.Value ? dr["IdPath"].ToString() : "0";
                    objMenuItemQuickLink.Position = dr["Position"] != DBNull.Value ? Convert.ToInt32(dr["Position"]) : 0;
                    objMenuItemQuickLink.PageDetailId = dr["PageDetailId"] != DBNull.Value ? Convert.ToInt64(dr["PageDetailId"].ToString()) : 0;
                    objMenuItemQuickLink.Heading = dr["Heading"] != DBNull.Value ? dr["Heading"].ToString() : "";
                    objMenuItemQuickLink.ParentPageName = dr["ParentPageName"] != DBNull.Value ? dr["ParentPageName"].ToString() : "";
                    objMenuItemQuickLink.PageUrl = dr["PageUrl"] != DBNull.Value ? dr["PageUrl"].ToString() : "";
                    objMenuItemQuickLink.Target = dr["Target"] != DBNull.Value ? dr["Target"].ToString() : "";
                    objMenuItemQuickLink.DocumentUrl = dr["DocumentUrl"] != DBNull.Value ? dr["DocumentUrl"].ToString() : "";
                    objMenuItemQuickLink.ParentActive = dr["ParentActive"] != DBNull.Value ? Convert.ToBoolean(dr["ParentActive"].ToString()) : false;
                    objMenuItemQuickLink.SubMenuItemCount = dr["SubMenuItemCount"] != DBNull.Value ? Convert.ToInt32(dr["SubMenuItemCount"].ToString()) : 0;
                    objMenuItemQuickLink.OtherUrl = dr["OtherUrl"] != DBNull.Value ? dr["OtherUrl"].ToString() : "";
                    QuickLinkItems.Add(objMenuItemQuickLink);
                }

            }

            // Table 7 fills the partners section with the same exactly-one-row rule and the same
            // NULL handling as tables 0 to 2.
            if (ds.Tables[7].Rows.Count == 1)
            {
                //CustomPatners
                DataTable dt = ds.Tables[7];
                objCustomPatnersInnerPages.PageDetailId = Convert.ToInt64(dt.Rows[0]["PageDetailId"]);
                objCustomPatnersInnerPages.Heading = dt.Rows[0]["Heading"].ToString();
                objCustomPatnersInnerPages.Description = dt.Rows[0]["Description"].ToString();
            }
        }

        /// <summary>
        /// Builds the main layout from a four-table DataSet: table 0 holds settings, table 1 header
        /// menu rows by level, table 2 the footer and table 3 the quick links. Results go both into
        /// the caller's ref objects and onto the returned PageDetails. Its list properties are set
        /// to the same List instances, so a change made through one is seen through the other. The
        /// lists must be non-null on entry and are appended to, not cleared.
        /// </summary>
        public LanleRia.Entities.PageDetails FEGetListMainLayout(ref LanleRia.Entities.AppInfo objAppInfo, ref List<LanleRia.Entities.MenuItems> lstMenuItems, ref List<LanleRia.Entities.MenuItems> lstMenuItems2, ref List<LanleRia.Entities.MenuItems> lstMenuItems3, ref List<LanleRia.Entities.MenuItems> lstMenuItems4, ref List<LanleRia.Entities.MenuItems> FooterMenuItems, ref List<LanleRia.Entities.MenuItems> lstQuickLinkItems, ref int status)
        {
            // Created fresh on each call and returned even when every table is empty.
            LanleRia.Entities.PageDetails objMainLayout = new LanleRia.Entities.PageDetails();

            // The data layer sets status, but it is not checked before tables 0 to 3 are indexed,
            // so the DataSet must hold at least four tables.
            DataSet ds = _AppInfo.FEGetListMainLayout(ref status);

            // Settings are filled only for exactly one row; otherwise objAppInfo keeps the
            // caller's values.
            if (ds.Tables[0].Rows.Count != 0)
            {
                if (ds.Tables[0].Rows.Count == 1)
                {
                    // Here every settings column except AppInfoId has a DBNull guard, and text
                    // falls back to "" rather than null. AppInfoId still goes through
                    // Convert.ToInt64 unguarded and throws on NULL.
                    objAppInfo.AppInfoId = Convert.ToInt64(ds.Tables[0].Rows[0]["AppInfoId"]);
                    objAppInfo.SiteName = ds.Tables[0].Rows[0]["SiteName"] != DBNull.Value ? ds.Tables[0].Rows[0]["SiteName"].ToString() : "";
                    objAppInfo.CompanyAddress = ds.Tables[0].Rows[0]["CompanyAddress"] != DBNull.Value ? ds.Tables[0].Rows[0]["CompanyAddress"].ToString() : "";
                    objAppInfo.CompanyWebSite = ds.Tables[0].Rows[0]["CompanyWebSite"] != DBNull.Value ? ds.Tables[0].Rows[0]["CompanyWebSite"].ToString() : "";
                    objAppInfo.CompanyEmail = ds.Tables[0].Rows[0]["CompanyEmail"] != DBNull.Value ? ds.Tables[0].Rows[0]["CompanyEmail"].ToString() : "";
                    objAppInfo.CompanyPhone = ds.Tables[0].Rows[0]["CompanyPhone"] != DBNull.Value ? ds.Tables[0].Rows[0]["CompanyPhone"].ToString() : "";
                    objAppInfo.CustomerCareNumber = ds.Tables[0].Rows[0]["CustomerCareNumber"] != DBNull.Value ? ds.Tables[0].Rows[0]["CustomerCareNumber"].ToString() : "";
                    objAppInfo.TollFreeNumber = ds.Tables[0].Rows[0]["TollFreeNumber"] != DBNull.Value ? ds.Tables[0].Rows[0]["TollFreeNumber"].ToString() : "";
                    objAppInfo.FacebookUrl = ds.Tables[0].Rows[0]["FacebookUrl"] != DBNull.Value ? ds.Tables[0].Rows[0]["FacebookUrl"].ToString() : "";
                    objAppInfo.TwitterUrl = ds.Tables[0].Rows[0]["TwitterUrl"] != DBNull.Value ? ds.Tables[0].Rows[0]["TwitterUrl"].ToString() : "";
                    objAppInfo.YoutubeUrl = ds.Tables[0].Rows[0]["YoutubeUrl"] != DBNull.Value ? ds.Tables[0].Rows[0]["YoutubeUrl"].ToString() : "";
                    objAppInfo.SupportEmail = ds.Tables[0].Rows[0]["SupportEmail"] != DBNull.Value ? ds.Tables[0].Rows[0]["SupportEmail"].ToString() : "";
                    objAppInfo.EnqueryEmail = ds.Tables[0].Rows[0]["EnqueryEmail"] != DBNull.Value ? ds.Tables[0].Rows[0]["EnqueryEmail"].ToString() : "";
                    objAppInfo.PageTitle = ds.Tables[0].Rows[0]["PageTitle"] != DBNull.Value ? ds.Tables[0].Rows[0]["PageTitle"].ToString() : "";
                    objAppInfo.MetaDescription = ds.Tables[0].Rows[0]["MetaDescription"] != DBNull.Value ? ds.Tables[0].Rows[0]["MetaDescription"].ToString() : "";
                    objAppInfo.MetaKeywords = ds.Tables[0].Rows[0]["MetaKeywords"] != DBNull.Value ? ds.Tables[0].Rows[0]["MetaKeywords"].ToString() : "";
                    objAppInfo.Topline = ds.Tables[0].Rows[0]["Topline"] != DBNull.Value ? ds.Tables[0].Rows[0]["Topline"].ToString() : "";
                    // PageItems uses Convert.ToInt64 on the raw value: a stored 12 gives 12 and a
                    // NULL gives 0.
                    objAppInfo.PageItems = ds.Tables[0].Rows[0]["PageItems"] != DBNull.Value ? Convert.ToInt64(ds.Tables[0].Rows[0]["PageItems"]) : 0;
                    // A NULL timestamp becomes DateTime.MinValue instead of throwing as it does in
                    // the other readers, so callers of this method should treat MinValue as no
                    // timestamp.
                    objAppInfo.UpdatedTime = ds.Tables[0].Rows[0]["UpdatedTime"] != DBNull.Value ? Convert.ToDateTime(ds.Tables[0].Rows[0]["UpdatedTime"]) : DateTime.MinValue;
                }
            }

            if (ds.Tables[1].Rows.Count != 0)
            {
                foreach (DataRow dr in ds.Tables[1].Rows)
                {
                    // Level sorting matches FEFinalGetListInitialLoad, and rows with a PageLevel
                    // outside 1 to 4 are dropped.
                    if (Convert.ToInt32(dr["PageLevel"]) == 1)
                    {
                        LanleRia.Entities.MenuItems objMenuItem = new LanleRia.Entities.MenuItems();
                        objMenuItem.MenuItemId = Convert.ToInt64(dr["MenuItemId"]);
                        objMenuItem.DisplayName = dr["DisplayName"].ToString();
                        objMenuItem.PageLevel = dr["PageLevel"] != DBNull.Value ? Convert.ToInt32(dr["PageLevel"]) : 1;
                        objMenuItem.PageParentId = dr["PageParentId"] != DBNull.Value ? Convert.ToInt64(dr["PageParentId"]) : 0;
                        objMenuItem.IdPath = dr["IdPath"] != DBNull.Value ? dr["IdPath"].ToString() : "0";
                        objMenuItem.Position = dr["Position"] != DBNull.Value ? Convert.ToInt32(dr["Position"]) : 0;
                        objMenuItem.PageDetailId = dr["PageDetailId"] != DBNull.Value ? Convert.ToInt64(dr["PageDetailId"].ToString()) : 0;
                        objMenuItem.Heading = dr["Heading"] != DBNull.Value ? dr["Heading"].ToString() : "";
                        objMenuItem.PageUrl = dr["PageUrl"] != DBNull.Value ? dr["PageUrl"].ToString() : "";
                        objMenuItem.Target = dr["Target"] != DBNull.Value ? dr["Target"].ToString() : "";
                        objMenuItem.DocumentUrl = dr["DocumentUrl"] != DBNull.Value ? dr["DocumentUrl"].ToString() : "";
                        objMenuItem.ParentActive = dr["ParentActive"] != DBNull.Value ? Convert.ToBoolean(dr["ParentActive"].ToString()) : false;
                        objMenuItem.SubMenuItemCount = dr["SubMenuItemCount"] != DBNull.Value ? Convert.ToInt32(dr["SubMenuItemCount"].ToString()) : 0;
                        objMenuItem.OtherUrl = dr["OtherUrl"] != DBNull.Value ? dr["OtherUrl"].ToString() : "";
                        lstMenuItems.Add(objMenuItem);
                    }
                    // The list properties are reassigned on every row, but always to the same List
                    // objects, so the end result equals assigning them once. If table 1 has no
                    // rows, these four properties are never assigned and keep what a new
                    // PageDetails has. FooterMenuItems and lstQuickLinkItems are attached below
                    // whatever the row count.
                    objMainLayout.lstMenuItems = lstMenuItems;

                    if (Convert.ToInt32(dr["PageLevel"]) == 2)
                    {
                        LanleRia.Entities.MenuItems objMenuItem2 = new LanleRia.Entities.MenuItems();
                        objMenuItem2.MenuItemId = Convert.ToInt64(dr["MenuItemId"]);
                        objMenuItem2.DisplayName = dr["DisplayName"].ToString();
                        objMenuItem2.PageLevel = dr["PageLevel"] != DBNull.Value ? Convert.ToInt32(dr["PageLevel"]) : 1;
                        objMenuItem2.PageParentId = dr["PageParentId"] != DBNull.Value ? Convert.ToInt64(dr["PageParentId"]) : 0;
                        objMenuItem2.IdPath = dr["IdPath"] != DBNull.Value ? dr["IdPath"].ToString() : "0";
                        objMenuItem2.Position = dr["Position"] != DBNull.Value ? Convert.ToInt32(dr["Position"]) : 0;
                        objMenuItem2.PageDetailId = dr["PageDetailId"] != DBNull.Value ? Convert.ToInt64(dr["PageDetailId"].ToString()) : 0;
                        objMenuItem2.Heading = dr["Heading"] != DBNull.Value ? dr["Heading"].ToString() : "";
                        objMenuItem2.PageUrl = dr["PageUrl"] != DBNull.Value ? dr["PageUrl"].ToString() : "";
                        objMenuItem2.Target = dr["Target"] != DBNull.Value ? dr["Target"].ToString() : "";
                        objMenuItem2.DocumentUrl = dr["DocumentUrl"] != DBNull.Value ? dr["DocumentUrl"].ToString() : "";
                        objMenuItem2.ParentActive = dr["ParentActive"] != DBNull.Value ? Convert.ToBoolean(dr["ParentActive"].ToString()) : false;
                        objMenuItem2.SubMenuItemCount = dr["SubMenuItemCount"] != DBNull.Value ? Convert.ToInt32(dr["SubMenuItemCount"].ToString()) : 0;
                        objMenuItem2.OtherUrl = dr["OtherUrl"] != DBNull.Value ? dr["OtherUrl"].ToString() : "";
                        lstMenuItems2.Add(objMenuItem2);
                    }
                    objMainLayout.lstMenuItems2 = lstMenuItems2;

                    if (Convert.ToInt32(dr["PageLevel"]) == 3)
                    {
                        LanleRia.Entities.MenuItems objMenuItem3 = new LanleRia.Entities.MenuItems();
                        objMenuItem3.MenuItemId = Convert.ToInt64(dr["MenuItemId"]);
                        objMenuItem3.DisplayName = dr["DisplayName"].ToString();
                        objMenuItem3.PageLevel = dr["PageLevel"] != DBNull.Value ? Convert.ToInt32(dr["PageLevel"]) : 1;
                        objMenuItem3.PageParentId = dr["PageParentId"] != DBNull.Value ? Convert.ToInt64(dr["PageParentId"]) : 0;
                        objMenuItem3.IdPath = dr["IdPath"] != DBNull.Value ? dr["IdPath"].ToString() : "0";
                        objMenuItem3.Position = dr["Position"] != DBNull.Value ? Convert.ToInt32(dr["Position"]) : 0;
                        objMenuItem3.PageDetailId = dr["PageDetailId"] != DBNull.Value ? Convert.ToInt64(dr["PageDetailId"].ToString()) : 0;
                        objMenuItem3.Heading = dr["Heading"] != DBNull.Value ? dr["Heading"].ToString() : "";
                        objMenuItem3.PageUrl = dr["PageUrl"] != DBNull.Value ? dr["PageUrl"].ToString() : "";
                        objMenuItem3.Target = dr["Target"] != DBNull.Value ? dr["Target"].ToString() : "";
                        objMenuItem3.DocumentUrl = dr["DocumentUrl"] != DBNull.Value ? dr["DocumentUrl"].ToString() : "";
                        objMenuItem3.ParentActive = dr["ParentActive"] != DBNull.Value ? Convert.ToBoolean(dr["ParentActive"].ToString()) : false;
                        objMenuItem3.SubMenuItemCount = dr["SubMenuItemCount"] != DBNull.Value ? Convert.ToInt32(dr["SubMenuItemCount"].ToString()) : 0;
                        objMenuItem3.OtherUrl = dr["OtherUrl"] != DBNull.Value ? dr["OtherUrl"].ToString() : "";
                        lstMenuItems3.Add(objMenuItem3);
                    }
                    objMainLayout.lstMenuItems3 = lstMenuItems3;
                    if (Convert.ToInt32(dr["PageLevel"]) == 4)
                    {
                        LanleRia.Entities.MenuItems objMenuItem4 = new LanleRia.Entities.MenuItems();
                        objMenuItem4.MenuItemId = Convert.ToInt64(dr["MenuItemId"]);
                        objMenuItem4.DisplayName = dr["DisplayName"].ToString();
                        objMenuItem4.PageLevel = dr["PageLevel"] != DBNull.Value ? Convert.ToInt32(dr["PageLevel"]) : 1;
                        objMenuItem4.PageParentId = dr["PageParentId"] != DBNull.Value ? Convert.ToInt64(dr["PageParentId"]) : 0;
                        objMenuItem4.IdPath = dr["IdPath"] != DBNull.Value ? dr["IdPath"].ToString() : "0";
                        objMenuItem4.Position = dr["Position"] != DBNull.Value ? Convert.ToInt32(dr["Position"]) : 0;
                        objMenuItem4.PageDetailId = dr["PageDetailId"] != DBNull.Value ? Convert.ToInt64(dr["PageDetailId"].ToString()) : 0;
                        objMenuItem4.Heading = dr["Heading"] != DBNull.Value ? dr["Heading"].ToString() : "";
                        objMenuItem4.PageUrl = dr["PageUrl"] != DBNull.Value ? dr["PageUrl"].ToString() : "";
                        objMenuItem4.Target = dr["Target"] != DBNull.Value ? dr["Target"].ToString() : "";
                        objMenuItem4.DocumentUrl = dr["DocumentUrl"] != DBNull.Value ? dr["DocumentUrl"].ToString() : "";
                        objMenuItem4.ParentActive = dr["ParentActive"] != DBNull.Value ? Convert.ToBoolean(dr["ParentActive"].ToString()) : false;
                        objMenuItem4.SubMenuItemCount = dr["SubMenuItemCount"] != DBNull.Value ? Convert.ToInt32(dr["SubMenuItemCount"].ToString()) : 0;
                        objMenuItem4.OtherUrl = dr["OtherUrl"] != DBNull.Value ? dr["OtherUrl"].ToString() : "";
                        lstMenuItems4.Add(objMenuItem4);
                    }
                    objMainLayout.lstMenuItems4 = lstMenuItems4;
                }

            }
            // An empty footer table skips the loop, but the list is still attached to the layout
            // object below.
            if (ds.Tables[2].Rows.Count != 0)
            {


                foreach (DataRow dr in ds.Tables[2].Rows)
                {
                    // Footer rows are mapped one to one in table order, with ParentPageName and
                    // without level filtering.
                    LanleRia.Entities.MenuItems objMenuItemFotter = new LanleRia.Entities.MenuItems();
                    objMenuItemFotter.MenuItemId = Convert.ToInt64(dr["MenuItemId"]);
                    objMenuItemFotter.DisplayName = dr["DisplayName"].ToString();
                    objMenuItemFotter.PageLevel = dr["PageLevel"] != DBNull.Value ? Convert.ToInt32(dr["PageLevel"]) : 1;
                    objMenuItemFotter.PageParentId = dr["PageParentId"] != DBNull.Value ? Convert.ToInt64(dr["PageParentId"]) : 0;
                    objMenuItemFotter.IdPath = dr["IdPath"] != DBNull.Value ? dr["IdPath"].ToString() : "0";
                    objMenuItemFotter.Position = dr["Position"] != DBNull.Value ? Convert.ToInt32(dr["Position"]) : 0;
                    objMenuItemFotter.PageDetailId = dr["PageDetailId"] != DBNull.Value ? Convert.ToInt64(dr["PageDetailId"].ToString()) : 0;
                    objMenuItemFotter.Heading = dr["Heading"] != DBNull.Value ? dr["Heading"].ToString() : "";
                    objMenuItemFotter.ParentPageName = dr["ParentPageName"] != DBNull.Value ? dr["ParentPageName"].ToString() : "";
                    objMenuItemFotter.PageUrl = dr["PageUrl"] != DBNull.Value ? dr["PageUrl"].ToString() : "";
                    objMenuItemFotter.Target = dr["Target"] != DBNull.Value ? dr["Target"].ToString() : "";
                    objMenuItemFotter.DocumentUrl = dr["DocumentUrl"] != DBNull.Value ? dr["DocumentUrl"].ToString() : "";
                    objMenuItemFotter.ParentActive = dr["ParentActive"] != DBNull.Value ? Convert.ToBoolean(dr["ParentActive"].ToString()) : false;
                    objMenuItemFotter.SubMenuItemCount = dr["SubMenuItemCount"] != DBNull.Value ? Convert.ToInt32(dr["SubMenuItemCount"].ToString()) : 0;
                    objMenuItemFotter.OtherUrl = dr["OtherUrl"] != DBNull.Value ? dr["OtherUrl"].ToString() : "";
                    FooterMenuItems.Add(objMenuItemFotter);
                }
            }
            // Attached outside the if block, so the returned object carries the footer list even
            // when table 2 is empty.
            objMainLayout.FooterMenuItems = FooterMenuItems;
            if (ds.Tables[3].Rows.Count != 0)
            {           
                // Quick-link rows are copied one to one in table order, with ParentPageName, into
                // lstQuickLinkItems whatever their PageLevel.
                foreach (DataRow dr in ds.Tables[3].Rows)
                {
                    LanleRia.Entities.MenuItems objMenuItemQuickLink = new LanleRia.Entities.MenuItems();
                    objMenuItemQuickLink.MenuItemId = Convert.ToInt64(dr["MenuItemId"]);
                    objMenuItemQuickLink.DisplayName = dr["DisplayName"].ToString();
                    objMenuItemQuickLink.PageLevel = dr["PageLevel"] != DBNull.Value ? Convert.ToInt32(dr["PageLevel"]) : 1;
                    objMenuItemQuickLink.PageParentId = dr["PageParentId"] != DBNull.Value ? Convert.ToInt64(dr["PageParentId"]) : 0;
                    objMenuItemQuickLink.IdPath = dr["IdPath"] != DBNull.Value ? dr["IdPath"].ToString() : "0";
                    objMenuItemQuickLink.Position = dr["Position"] != DBNull.Value ? Convert.ToInt32(dr["Position"]) : 0;
                    objMenuItemQuickLink.PageDetailId = dr["PageDetailId"] != DBNull.Value ? Convert.ToInt64(dr["PageDetailId"].ToString()) : 0;
                    objMenuItemQuickLink.Heading = dr["Heading"] != DBNull.Value ? dr["Heading"].ToString() : "";
                    objMenuItemQuickLink.ParentPageName = dr["ParentPageName"] != DBNull.Value ? dr["ParentPageName"].ToString() : "";
                    objMenuItemQuickLink.PageUrl = dr["PageUrl"] != DBNull.Value ? dr["PageUrl"].ToString() : "";
                    objMenuItemQuickLink.Target = dr["Target"] != DBNull.Value ? dr["Target"].ToString() : "";
                    objMenuItemQuickLink.DocumentUrl = dr["DocumentUrl"] != DBNull.Value ? dr["DocumentUrl"].ToString() : "";
                    objMenuItemQuickLink.ParentActive = dr["ParentActive"] != DBNull.Value ? Convert.ToBoolean(dr["ParentActive"].ToString()) : false;
                    objMenuItemQuickLink.SubMenuItemCount = dr["SubMenuItemCount"] != DBNull.Value ? Convert.ToInt32(dr["SubMenuItemCount"].ToString()) : 0;
                    objMenuItemQuickLink.OtherUrl = dr["OtherUrl"] != DBNull.Value ? dr["OtherUrl"].ToString() : "";
                    lstQuickLinkItems.Add(objMenuItemQuickLink);
                }               
            }
            // Attached unconditionally like the footer list; when table 3 is empty, the caller's
            // list is linked here unchanged.
            objMainLayout.lstQuickLinkItems = lstQuickLinkItems;


            // Returned even when no table had rows. Callers can read the lists either from the ref
            // arguments or from this object, because both point at the same instances.
            return objMainLayout;
        }
        /// <summary>
        /// Reads the partners section from the page-details data layer. Unlike the settings reads,
        /// status is not checked: the object is filled whenever exactly one row comes back and is
        /// otherwise returned as newly constructed. A NULL Heading or Description becomes an empty
        /// string, and a NULL PageDetailId makes the conversion throw.
        /// </summary>
        public LanleRia.Entities.PageDetails FEGetCustomersPatners(ref int status)
        {
            DataTable dt = _PageDetails.FEGetCustomersPatners(ref status);

            LanleRia.Entities.PageDetails PageDetails = new LanleRia.Entities.PageDetails();
            if (dt.Rows.Count == 1)
            {

                PageDetails.PageDetailId = Convert.ToInt64(dt.Rows[0]["PageDetailId"]);
                PageDetails.Heading = dt.Rows[0]["Heading"].ToString();
                PageDetails.Description = dt.Rows[0]["Description"].ToString();
            }

            return PageDetails;
        }

        #endregion
    }
}
