/*
 * Reads and writes the site settings row, and builds the query batches that load the front end's
 * menus, page contents and settings in a single round trip. Each batch is made by joining SQL
 * fragments, each ending in a semicolon, into one command text. DBHelper.ExecuteDataSet returns
 * one table for each statement, in order, so the order in which fragments are joined fixes the
 * table index a caller must read. Parameter values are bound by name and shared by every statement
 * in the batch. The menu fragment takes the name of its parameter, not the value, so the caller
 * must also pass a parameter with that name.
 */
using System;
using System.Data;
using Microsoft.Data.Sqlite;

namespace LanleRia.DAL
{
    /// <summary>
    /// Data access for the site settings (AppInfo table) and the front end's page layout.
    /// </summary>
    public class AppInfo
    {
        #region Queries

        /// <summary>
        /// The active items of one menu, ordered by PageLevel then Position, with the heading of
        /// their page and what the BLL reads of their parent and their active children.
        /// </summary>
        private static string MenuItemsQuery(string menuTypeParameter)
        {
            // menuTypeParameter is pasted in as SQL text and must be a parameter name such as
            // "@Main", whose value the caller binds. The LEFT JOINs keep top-level items that have
            // no parent and items that have no page; Heading and ParentPageName are then NULL, and
            // ParentActive is 'False' because NULL = 1 is not true. SubMenuItemCount counts only
            // the active children, so an item whose children are all inactive reports 0.
            return @"SELECT m.MenuItemId, m.DisplayName, m.PageLevel, m.PageParentId, m.IdPath, m.Position, m.PageDetailId,
                p.Heading, parent.DisplayName AS ParentPageName, m.PageUrl, m.Target, m.DocumentUrl, m.OtherUrl,
                CASE WHEN parent.IsActive = 1 THEN 'True' ELSE 'False' END AS ParentActive,
                (SELECT COUNT(*) FROM MenuItems child WHERE child.PageParentId = m.MenuItemId AND child.IsActive = 1) AS SubMenuItemCount
            FROM MenuItems m
            LEFT JOIN PageDetails p ON p.PageDetailId = m.PageDetailId
            LEFT JOIN MenuItems parent ON parent.MenuItemId = m.PageParentId
            WHERE m.MenuType = " + menuTypeParameter + @" AND m.IsActive = 1
            ORDER BY m.PageLevel, m.Position;
            ";
        }

        /// <summary>
        /// Ends with a semicolon and newline so it can sit anywhere in a batch. When there are
        /// several rows, only the one with the lowest AppInfoId is returned.
        /// </summary>
        private const string SettingsRowQuery = "SELECT * FROM AppInfo ORDER BY AppInfoId LIMIT 1;\n";

        /// <summary>
        /// Shared by every call. This works because DBHelper's Execute copies each parameter's name
        /// and value into a new parameter for each command, instead of adding these instances to
        /// it.
        /// </summary>
        private static readonly SqliteParameter[] MenuTypes =
        {
            new SqliteParameter("@Main", "Main"),
            new SqliteParameter("@Footer", "Footer"),
            new SqliteParameter("@QuickLink", "QuickLink"),
        };

        #endregion

        #region Functions

        /// <summary>
        /// Writes the settings to the row with objAppInfo.AppInfoId. A logo argument that is not
        /// empty replaces the stored logo; on return each holds the logo stored before the call.
        /// Returns the number of rows updated.
        /// </summary>
        public long UpdateAppInfoDetails(Entities.AppInfo objAppInfo, ref string LayoutLogo, ref string faviconlogo, ref string Loginlogo)
        {
            // Used by both the SELECT and the UPDATE; each command gets its own copy inside
            // DBHelper.
            SqliteParameter id = new SqliteParameter("@AppInfoId", objAppInfo.AppInfoId);
            // Must run before the UPDATE, because the ref arguments report the logos stored before
            // this call; reading them afterwards would return the new values.
            DataTable dtLogos = DBHelper.ExecuteDataTable("SELECT LayoutLogo, FaviconLogo, LoginLogo FROM AppInfo WHERE AppInfoId = @AppInfoId", id);

            // COALESCE(NULLIF(@x, ''), x) keeps the stored logo when the argument is empty or
            // null, which is sent as NULL. For example, LayoutLogo "logo.png" replaces the stored
            // value, while "" leaves it unchanged. Every other column is overwritten, including
            // with NULL, so the caller must pass a fully filled entity. UpdatedTime is the local
            // clock. The result is the number of rows updated: 0 when no row has this AppInfoId.
            long result = DBHelper.ExecuteNonQuery(@"UPDATE AppInfo SET
                SiteName = @SiteName,
                CompanyAddress = @CompanyAddress,
                CompanyWebSite = @CompanyWebSite,
                CompanyEmail = @CompanyEmail,
                CompanyPhone = @CompanyPhone,
                PresidentEmail = @PresidentEmail,
                PresidentPhone = @PresidentPhone,
                SecretaryEmail = @SecretaryEmail,
                SecretaryPhone = @SecretaryPhone,
                CustomerCareNumber = @CustomerCareNumber,
                TollFreeNumber = @TollFreeNumber,
                FacebookUrl = @FacebookUrl,
                TwitterUrl = @TwitterUrl,
                YoutubeUrl = @YoutubeUrl,
                SupportEmail = @SupportEmail,
                EnqueryEmail = @EnqueryEmail,
                PageTitle = @PageTitle,
                MetaDescription = @MetaDescription,
                MetaKeywords = @MetaKeywords,
                Topline = @Topline,
                PageItems = @PageItems,
                UpdatedBy = @UpdatedBy,
                ChapterId = @ChapterId,
                BaseUrl = @BaseUrl,
                UploadPath = @UploadPath,
                UserUploadPath = @UserUploadPath,
                UserSiteUrl = @UserSiteUrl,
                ServerMapUrl = @ServerMapUrl,
                AdminImageUrl = @AdminImageUrl,
                AdminSiteUrl = @AdminSiteUrl,
                MailName = @MailName,
                SenderEmail = @SenderEmail,
                MemberEmail = @MemberEmail,
                ExhibitEmail = @ExhibitEmail,
                EventsEmail = @EventsEmail,
                ContactEmail = @ContactEmail,
                DonationEmail = @DonationEmail,
                VolunteerEmail = @VolunteerEmail,
                SponsorshipEmail = @SponsorshipEmail,
                BrevoKey = @BrevoKey,
                AndroidVersion = @AndroidVersion,
                IOSVersion = @IOSVersion,
                DesktopVersion = @DesktopVersion,
                AppUpdate = @AppUpdate,
                CapchaSiteKey = @CapchaSiteKey,
                CapchaSecreatKey = @CapchaSecreatKey,
                ShowCapcha = @ShowCapcha,
                GooglePlusUrl = @GooglePlusUrl,
                InstagramUrl = @InstagramUrl,
                WhatsappNumber = @WhatsappNumber,
                UpdatedTime = @UpdatedTime,
                LayoutLogo = COALESCE(NULLIF(@LayoutLogo, ''), LayoutLogo),
                FaviconLogo = COALESCE(NULLIF(@FaviconLogo, ''), FaviconLogo),
                LoginLogo = COALESCE(NULLIF(@LoginLogo, ''), LoginLogo)
                WHERE AppInfoId = @AppInfoId",
                id,
                new SqliteParameter("@SiteName", objAppInfo.SiteName),
                new SqliteParameter("@CompanyAddress", objAppInfo.CompanyAddress),
                new SqliteParameter("@CompanyWebSite", objAppInfo.CompanyWebSite),
                new SqliteParameter("@CompanyEmail", objAppInfo.CompanyEmail),
                new SqliteParameter("@CompanyPhone", objAppInfo.CompanyPhone),
                new SqliteParameter("@PresidentEmail", objAppInfo.PresidentEmail),
                new SqliteParameter("@PresidentPhone", objAppInfo.PresidentPhone),
                new SqliteParameter("@SecretaryEmail", objAppInfo.SecretaryEmail),
                new SqliteParameter("@SecretaryPhone", objAppInfo.SecretaryPhone),
                new SqliteParameter("@CustomerCareNumber", objAppInfo.CustomerCareNumber),
                new SqliteParameter("@TollFreeNumber", objAppInfo.TollFreeNumber),
                new SqliteParameter("@FacebookUrl", objAppInfo.FacebookUrl),
                new SqliteParameter("@TwitterUrl", objAppInfo.TwitterUrl),
                new SqliteParameter("@YoutubeUrl", objAppInfo.YoutubeUrl),
                new SqliteParameter("@SupportEmail", objAppInfo.SupportEmail),
                new SqliteParameter("@EnqueryEmail", objAppInfo.EnqueryEmail),
                new SqliteParameter("@PageTitle", objAppInfo.PageTitle),
                new SqliteParameter("@MetaDescription", objAppInfo.MetaDescription),
                new SqliteParameter("@MetaKeywords", objAppInfo.MetaKeywords),
                new SqliteParameter("@Topline", objAppInfo.Topline),
                new SqliteParameter("@PageItems", objAppInfo.PageItems),
                new SqliteParameter("@UpdatedBy", objAppInfo.UpdatedBy),
                new SqliteParameter("@ChapterId", objAppInfo.ChapterId),
                new SqliteParameter("@BaseUrl", objAppInfo.BaseUrl),
                new SqliteParameter("@UploadPath", objAppInfo.UploadPath),
                new SqliteParameter("@UserUploadPath", objAppInfo.UserUploadPath),
                new SqliteParameter("@UserSiteUrl", objAppInfo.UserSiteUrl),
                new SqliteParameter("@ServerMapUrl", objAppInfo.ServerMapUrl),
                new SqliteParameter("@AdminImageUrl", objAppInfo.AdminImageUrl),
                new SqliteParameter("@AdminSiteUrl", objAppInfo.AdminSiteUrl),
                new SqliteParameter("@MailName", objAppInfo.MailName),
                new SqliteParameter("@SenderEmail", objAppInfo.SenderEmail),
                new SqliteParameter("@MemberEmail", objAppInfo.MemberEmail),
                new SqliteParameter("@ExhibitEmail", objAppInfo.ExhibitEmail),
                new SqliteParameter("@EventsEmail", objAppInfo.EventsEmail),
                new SqliteParameter("@ContactEmail", objAppInfo.ContactEmail),
                new SqliteParameter("@DonationEmail", objAppInfo.DonationEmail),
                new SqliteParameter("@VolunteerEmail", objAppInfo.VolunteerEmail),
                new SqliteParameter("@SponsorshipEmail", objAppInfo.SponsorshipEmail),
                new SqliteParameter("@BrevoKey", objAppInfo.BrevoKey),
                new SqliteParameter("@AndroidVersion", objAppInfo.AndroidVersion),
                new SqliteParameter("@IOSVersion", objAppInfo.IOSVersion),
                new SqliteParameter("@DesktopVersion", objAppInfo.DesktopVersion),
                new SqliteParameter("@AppUpdate", objAppInfo.AppUpdate),
                new SqliteParameter("@CapchaSiteKey", objAppInfo.CapchaSiteKey),
                new SqliteParameter("@CapchaSecreatKey", objAppInfo.CapchaSecreatKey),
                new SqliteParameter("@ShowCapcha", objAppInfo.ShowCapcha),
                new SqliteParameter("@GooglePlusUrl", objAppInfo.GooglePlusUrl),
                new SqliteParameter("@InstagramUrl", objAppInfo.InstagramUrl),
                new SqliteParameter("@WhatsappNumber", objAppInfo.WhatsappNumber),
                new SqliteParameter("@UpdatedTime", DateTime.Now),
                new SqliteParameter("@LayoutLogo", LayoutLogo),
                new SqliteParameter("@FaviconLogo", faviconlogo),
                new SqliteParameter("@LoginLogo", Loginlogo));

            // With no matching row, drLogos is null and all three logos come back as "". A NULL
            // column also gives "", because DBNull.ToString() is empty.
            DataRow drLogos = dtLogos.Rows.Count == 1 ? dtLogos.Rows[0] : null;
            LayoutLogo = drLogos?["LayoutLogo"].ToString() ?? "";
            faviconlogo = drLogos?["FaviconLogo"].ToString() ?? "";
            Loginlogo = drLogos?["LoginLogo"].ToString() ?? "";
            return result;
        }

        /// <summary>
        /// CompanyEmail of the settings row with the lowest AppInfoId; returns that AppInfoId, or
        /// 0 when there is no row.
        /// </summary>
        public long GetAppInfoEmail(ref string CompanyEmail)
        {
            // LIMIT 1 with ORDER BY picks the lowest AppInfoId, matching SettingsRowQuery.
            DataTable dt = DBHelper.ExecuteDataTable("SELECT AppInfoId, CompanyEmail FROM AppInfo ORDER BY AppInfoId LIMIT 1");
            if (dt.Rows.Count == 0)
            {
                // CompanyEmail keeps the value the caller passed in.
                return 0;
            }
            // A NULL email gives "".
            CompanyEmail = dt.Rows[0]["CompanyEmail"].ToString();
            return Convert.ToInt64(dt.Rows[0]["AppInfoId"]);
        }

        /// <summary>
        /// Returns every settings row, not only the first. Status is SP_Success or SP_Failed, as
        /// set by DBHelper, and a failure yields an empty DataTable.
        /// </summary>
        public DataTable GetAppInfoDetails(ref int Status)
        {
            return DBHelper.ExecuteDataTable(ref Status, "SELECT * FROM AppInfo");
        }

        public DataTable GetAppInfoDetailsByChapterId(long ChapterId, ref int Status)
        {
            // Returns an empty table when no row has this ChapterId, with status still SP_Success.
            return DBHelper.ExecuteDataTable(ref Status, "SELECT * FROM AppInfo WHERE ChapterId = @ChapterId", new SqliteParameter("@ChapterId", ChapterId));
        }

        /// <summary>
        /// Eight tables: the RealWorld, RealTransforming and RealApplications pages, the main menu,
        /// the footer menu, the settings row, the quick links and the CustomersPatners page.
        /// </summary>
        public DataSet FEFinalGetListInitialLoad(ref int status)
        {
            // Table indexes are 0-2 for the RealWorld, RealTransforming and RealApplications
            // pages, 3 main menu, 4 footer, 5 settings, 6 quick links, 7 CustomersPatners.
            // Reordering the fragments renumbers them for every reader. The parameters can be in
            // any order because they bind by name. On a database error, status is SP_Failed and
            // the DataSet has no tables.
            return DBHelper.ExecuteDataSet(ref status,
                PageDetails.PageQuery("@RealWorld")
                + PageDetails.PageQuery("@RealTransforming")
                + PageDetails.PageQuery("@RealApplications")
                + MenuItemsQuery("@Main")
                + MenuItemsQuery("@Footer")
                + SettingsRowQuery
                + MenuItemsQuery("@QuickLink")
                + PageDetails.PageQuery("@CustomersPatners"),
                new SqliteParameter("@RealWorld", "RealWorld"),
                new SqliteParameter("@RealTransforming", "RealTransforming"),
                new SqliteParameter("@RealApplications", "RealApplications"),
                new SqliteParameter("@CustomersPatners", "CustomersPatners"),
                MenuTypes[0], MenuTypes[1], MenuTypes[2]);
        }

        /// <summary>
        /// Four tables: the settings row, the main menu, the footer menu and the quick links.
        /// </summary>
        public DataSet FEGetListMainLayout(ref int status)
        {
            // MenuTypes is passed as the whole params array, so it supplies all three names the
            // menu fragments use. Tables: 0 settings, 1 main, 2 footer, 3 quick links.
            return DBHelper.ExecuteDataSet(ref status,
                SettingsRowQuery + MenuItemsQuery("@Main") + MenuItemsQuery("@Footer") + MenuItemsQuery("@QuickLink"),
                MenuTypes);
        }

        #endregion
    }
}
