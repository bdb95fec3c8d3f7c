/*
 * A content page's heading and description. It also has slots for the main menu by level
 * (lstMenuItems to lstMenuItems4), the footer menu and the quick links, which FEGetListMainLayout
 * fills.
 */
using System.Collections.Generic;

namespace LanleRia.Entities
{
    public class PageDetails
    {
        public long PageDetailId { get; set; }
        public string Heading { get; set; }
        public string Description { get; set; }
        public List<MenuItems> lstMenuItems { get; set; }
        public List<MenuItems> lstMenuItems2 { get; set; }
        public List<MenuItems> lstMenuItems3 { get; set; }
        public List<MenuItems> lstMenuItems4 { get; set; }
        public List<MenuItems> FooterMenuItems { get; set; }
        public List<MenuItems> lstQuickLinkItems { get; set; }
    }
}
