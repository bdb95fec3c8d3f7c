/*
 * One menu entry as the layout loaders return it. Each entry is placed in a list by PageLevel and
 * linked to its parent through PageParentId.
 */
namespace LanleRia.Entities
{
    public class MenuItems
    {
        public long MenuItemId { get; set; }
        public string DisplayName { get; set; }
        public int PageLevel { get; set; }
        public long PageParentId { get; set; }
        public string IdPath { get; set; }
        public int Position { get; set; }
        public long PageDetailId { get; set; }
        public string Heading { get; set; }
        public string ParentPageName { get; set; }
        public string PageUrl { get; set; }
        public string Target { get; set; }
        public string DocumentUrl { get; set; }
        public string OtherUrl { get; set; }
        public bool ParentActive { get; set; }
        /// <summary>
        /// Counts only active children, of any menu type. Home has Level2, the footer row Legal and
        /// the inactive Hidden under it, so its count is 2.
        /// </summary>
        public int SubMenuItemCount { get; set; }
    }
}
