/*
 * Exercises the settings and layout business class against the database that DatabaseTest
 * provides. Save wraps UpdateAppInfoDetails and captures what it writes back into its three logo
 * arguments. Pages seeds four content pages and one menu row of each kind so the layout loaders
 * have data to fill. Most checks look at both the returned value and the ref status, which starts
 * at 0 and is expected to become SP_Success, or SP_Failed when the table is gone.
 */
using System.Collections.Generic;
using System.Linq;
using DBHelper = LanleRia.DAL.DBHelper;
using SPLogStatus = LanleRia.DAL.SPLogStatus;
using LanleRia.Entities;
using Xunit;

namespace LanleRia.Tests
{
    public class AppInfoTests : DatabaseTest
    {
        private readonly BLL.AppInfo _appInfo = new BLL.AppInfo();

        /// <summary>
        /// UpdateAppInfoDetails replaces each logo argument with the value stored before the save.
        /// So before holds empty strings after the first save and the previous file names after the
        /// next. The method returns 1 when a row is updated.
        /// </summary>
        private long Save(Entities.AppInfo settings, string layout, string favicon, string login, out string[] before)
        {
            long result = _appInfo.UpdateAppInfoDetails(settings, ref layout, ref favicon, ref login);
            before = new[] { layout, favicon, login };
            return result;
        }

        /// <summary>
        /// Sets strings, a long and an int, so one round trip shows each kind is stored. The
        /// chapterId argument lets one test target a single chapter.
        /// </summary>
        private static Entities.AppInfo Settings(long chapterId = 0) => new Entities.AppInfo
        {
            AppInfoId = 1, SiteName = "LanleRia", CompanyEmail = "info@lanleria.test", PresidentPhone = "555-0100",
            BaseUrl = "https://lanleria.test/", PageItems = 12, ChapterId = chapterId, AndroidVersion = 3, WhatsappNumber = "555-0199", UpdatedBy = "admin",
        };

        /// <summary>
        /// PageDetailId values 1 to 4 are fixed so that menu rows can point at them.
        /// CustomersPatners is the page name that the partners read binds as its parameter.
        /// </summary>
        private static void Pages()
        {
            Row("PageDetails", new { PageDetailId = 1, PageName = "RealWorld", Heading = "Real world", Description = "RW" });
            Row("PageDetails", new { PageDetailId = 2, PageName = "RealTransforming", Heading = "Transforming", Description = "RT" });
            Row("PageDetails", new { PageDetailId = 3, PageName = "RealApplications", Heading = "Applications", Description = "RA" });
            Row("PageDetails", new { PageDetailId = 4, PageName = "CustomersPatners", Heading = "Partners", Description = "CP" });
            // About links to page 1, so it comes back with that page's Heading. Team sits under
            // About through PageParentId. The Footer and QuickLink rows are sorted into their own
            // lists by MenuType.
            Row("MenuItems", new { MenuItemId = 1, DisplayName = "About", PageLevel = 1, Position = 1, PageDetailId = 1, MenuType = "Main" });
            Row("MenuItems", new { MenuItemId = 2, DisplayName = "Team", PageLevel = 2, PageParentId = 1, IdPath = "1", Position = 1, MenuType = "Main" });
            Row("MenuItems", new { MenuItemId = 3, DisplayName = "Privacy", PageLevel = 1, Position = 1, MenuType = "Footer", PageUrl = "/privacy" });
            Row("MenuItems", new { MenuItemId = 4, DisplayName = "Careers", PageLevel = 1, Position = 1, MenuType = "QuickLink", Target = "_blank" });
        }

        [Fact]
        public void UpdateAppInfoDetails_SavesEverySettingAndHandsBackTheStoredLogos()
        {
            // Nothing was stored yet, so all three handed-back logos are empty strings.
            Assert.Equal(1, Save(Settings(), "layout1.png", "fav1.ico", "login1.png", out string[] first));
            Assert.Equal(new[] { "", "", "" }, first);
            // The second save hands back the names written by the first.
            Assert.Equal(1, Save(Settings(), "layout2.png", "fav2.ico", "login2.png", out string[] second));
            Assert.Equal(new[] { "layout1.png", "fav1.ico", "login1.png" }, second);

            int status = 0;
            Entities.AppInfo read = _appInfo.GetAppInfoDetails(ref status);
            Assert.Equal((int)SPLogStatus.SP_Success, status);
            Assert.Equal(("LanleRia", "info@lanleria.test", 12L, 3, "555-0199", "admin"),
                (read.SiteName, read.CompanyEmail, read.PageItems, read.AndroidVersion, read.WhatsappNumber, read.UpdatedBy));
            // No row has AppInfoId 99, so the save returns 0.
            Assert.Equal(0, Save(new Entities.AppInfo { AppInfoId = 99 }, "x.png", "", "", out _));
        }

        [Fact]
        public void UpdateAppInfoDetails_EmptyLogoKeepsTheStoredOne()
        {
            Save(Settings(), "layout1.png", "fav1.ico", "login1.png", out _);
            // An empty or null logo keeps the stored file. Layout and favicon keep their first
            // values, while login takes login2.png.
            Save(Settings(), "", null, "login2.png", out _);
            // Passing only empty strings changes nothing, so this save just hands back the stored
            // state.
            Save(Settings(), "", "", "", out string[] stored);
            Assert.Equal(new[] { "layout1.png", "fav1.ico", "login2.png" }, stored);
        }

        [Fact]
        public void GetAppInfoEmail_ReadsTheFirstSettingsRow()
        {
            Save(Settings(), "", "", "", out _);
            string email = null;
            // Returns 1 and sets the ref argument to the first row's CompanyEmail.
            Assert.Equal(1, _appInfo.GetAppInfoEmail(ref email));
            Assert.Equal("info@lanleria.test", email);

            DBHelper.ExecuteNonQuery("DELETE FROM AppInfo");
            // Once every settings row is deleted, the same call returns 0.
            Assert.Equal(0, _appInfo.GetAppInfoEmail(ref email));
        }

        [Fact]
        public void GetAppInfoDetailsByChapterId_ReadsOnlyThatChapter()
        {
            Save(Settings(chapterId: 7), "", "", "", out _);
            int status = 0;
            Assert.Equal("LanleRia", _appInfo.GetAppInfoDetailsByChapterId(7, ref status).SiteName);
            // Chapter 8 has no row. The call still reports success and returns a new entity with
            // AppInfoId 0, not null.
            Assert.Equal(0, _appInfo.GetAppInfoDetailsByChapterId(8, ref status).AppInfoId);
            Assert.Equal((int)SPLogStatus.SP_Success, status);
        }

        [Fact]
        public void FEFinalGetListInitialLoad_FillsEverySection()
        {
            Save(Settings(), "", "", "", out _);
            Pages();
            PageDetails realWorld = new PageDetails(), transforming = new PageDetails(), applications = new PageDetails(), partners = new PageDetails();
            List<MenuItems> level1 = new List<MenuItems>(), level2 = new List<MenuItems>(), level3 = new List<MenuItems>(), level4 = new List<MenuItems>();
            List<MenuItems> footer = new List<MenuItems>(), quickLinks = new List<MenuItems>();
            Entities.AppInfo settings = new Entities.AppInfo();
            int status = 0;

            // One call fills all four pages, the four menu levels, the footer, the quick links and
            // the settings. Settings comes after the footer in this argument order, unlike
            // FEGetListMainLayout.
            _appInfo.FEFinalGetListInitialLoad(ref realWorld, ref transforming, ref applications, ref level1, ref level2, ref level3, ref level4,
                ref footer, ref settings, ref quickLinks, ref partners, ref status);

            Assert.Equal((int)SPLogStatus.SP_Success, status);
            Assert.Equal(new[] { "RW", "RT", "RA", "CP" }, new[] { realWorld, transforming, applications, partners }.Select(p => p.Description));
            // Level 1 items carry the Heading of their linked page: Real world, from PageDetailId
            // 1.
            Assert.Equal(("About", "Real world"), (level1.Single().DisplayName, level1.Single().Heading));
            Assert.Equal("Team", level2.Single().DisplayName);
            Assert.Equal("/privacy", footer.Single().PageUrl);
            Assert.Equal("_blank", quickLinks.Single().Target);
            Assert.Equal(("LanleRia", "555-0100", "https://lanleria.test/"), (settings.SiteName, settings.PresidentPhone, settings.BaseUrl));
        }

        [Fact]
        public void FEGetListMainLayout_AttachesTheMenusToThePage()
        {
            Save(Settings(), "", "", "", out _);
            Pages();
            Entities.AppInfo settings = new Entities.AppInfo();
            List<MenuItems> level1 = new List<MenuItems>(), level2 = new List<MenuItems>(), level3 = new List<MenuItems>(), level4 = new List<MenuItems>();
            List<MenuItems> footer = new List<MenuItems>(), quickLinks = new List<MenuItems>();
            int status = 0;

            // Fills the ref lists and also returns a PageDetails whose menu properties hold those
            // menus.
            PageDetails layout = _appInfo.FEGetListMainLayout(ref settings, ref level1, ref level2, ref level3, ref level4, ref footer, ref quickLinks, ref status);

            Assert.Equal((int)SPLogStatus.SP_Success, status);
            Assert.Equal(("LanleRia", 12L), (settings.SiteName, settings.PageItems));
            Assert.Equal("About", layout.lstMenuItems.Single().DisplayName);
            Assert.Equal("Team", layout.lstMenuItems2.Single().DisplayName);
            Assert.Equal("Privacy", layout.FooterMenuItems.Single().DisplayName);
            Assert.Equal("Careers", layout.lstQuickLinkItems.Single().DisplayName);
        }

        [Fact]
        public void FEGetCustomersPatners_ReadsThePartnersPage()
        {
            Pages();
            int status = 0;
            // Reads the page named CustomersPatners, which is PageDetailId 4 in the seeded rows.
            PageDetails partners = _appInfo.FEGetCustomersPatners(ref status);
            Assert.Equal((4L, "Partners", "CP"), (partners.PageDetailId, partners.Heading, partners.Description));
        }

        [Fact]
        public void MenuRows_LandInTheListOfTheirLevelWithTheirParentAndActiveChildren()
        {
            // Home and Start are inserted out of Position order. Hidden and Off are inactive.
            // Level4's parent, id 9, is the inactive Off row.
            Row("MenuItems", new { MenuItemId = 1, DisplayName = "Home", PageLevel = 1, Position = 2, MenuType = "Main" });
            Row("MenuItems", new { MenuItemId = 2, DisplayName = "Start", PageLevel = 1, Position = 1, MenuType = "Main" });
            Row("MenuItems", new { MenuItemId = 3, DisplayName = "Level2", PageLevel = 2, PageParentId = 1, MenuType = "Main" });
            Row("MenuItems", new { MenuItemId = 4, DisplayName = "Level3", PageLevel = 3, PageParentId = 3, MenuType = "Main" });
            Row("MenuItems", new { MenuItemId = 5, DisplayName = "Level4", PageLevel = 4, PageParentId = 9, MenuType = "Main" });
            Row("MenuItems", new { MenuItemId = 6, DisplayName = "Hidden", PageLevel = 2, PageParentId = 1, MenuType = "Main", IsActive = 0 });
            Row("MenuItems", new { MenuItemId = 7, DisplayName = "Legal", PageLevel = 2, PageParentId = 1, MenuType = "Footer" });
            Row("MenuItems", new { MenuItemId = 9, DisplayName = "Off", PageLevel = 3, MenuType = "Main", IsActive = 0 });
            Entities.AppInfo settings = new Entities.AppInfo();
            List<MenuItems> level1 = new List<MenuItems>(), level2 = new List<MenuItems>(), level3 = new List<MenuItems>(), level4 = new List<MenuItems>();
            List<MenuItems> footer = new List<MenuItems>(), quickLinks = new List<MenuItems>();
            int status = 0;

            _appInfo.FEGetListMainLayout(ref settings, ref level1, ref level2, ref level3, ref level4, ref footer, ref quickLinks, ref status);

            // Level 1 is ordered by Position, so Start (1) comes before Home (2) even though Home
            // has the lower id.
            Assert.Equal(new[] { "Start", "Home" }, level1.Select(m => m.DisplayName));
            // Home's count is 2: Level2 plus the footer row Legal. Hidden is inactive, so it is
            // not counted.
            Assert.Equal(2, level1[1].SubMenuItemCount);
            // Hidden does not appear, so Level2 is the only level 2 row. Its parent Home is
            // active, and its one child Level3 is counted.
            Assert.Equal(("Level2", true, 1), (level2.Single().DisplayName, level2.Single().ParentActive, level2.Single().SubMenuItemCount));
            Assert.Equal("Level3", level3.Single().DisplayName);
            // Level4 still appears under the inactive Off row, with ParentActive false. Off itself
            // is left out of level 3.
            Assert.Equal(("Level4", false), (level4.Single().DisplayName, level4.Single().ParentActive));
            // Footer rows report their parent's DisplayName as ParentPageName.
            Assert.Equal("Home", footer.Single().ParentPageName);
        }

        [Fact]
        public void SettingsRead_OnADatabaseWithoutTheTable_FailsWithAnEmptyEntity()
        {
            // Without the table the query fails. The method sets SP_Failed and still returns a
            // non-null entity holding default values.
            DBHelper.ExecuteNonQuery("DROP TABLE AppInfo");
            int status = 0;
            Entities.AppInfo read = _appInfo.GetAppInfoDetails(ref status);
            Assert.Equal((int)SPLogStatus.SP_Failed, status);
            Assert.Equal((0L, null), (read.AppInfoId, read.SiteName));
        }
    }
}
