/*
 * Holds one site settings row as plain get/set properties: contact details, social links, page
 * metadata, paths, sender addresses, per-platform app version numbers and captcha settings. The
 * tests show the business class saving it by AppInfoId, reading it whole or filtered by ChapterId,
 * and returning CompanyEmail from the first row. A save whose AppInfoId matches no row returns 0.
 */
using System;

namespace LanleRia.Entities
{
    public class AppInfo
    {
        /// <summary>
        /// Key that UpdateAppInfoDetails matches on. In the tests, AppInfoId 99 has no row, so
        /// nothing is updated.
        /// </summary>
        public long AppInfoId { get; set; }
        public string SiteName { get; set; }
        public string CompanyAddress { get; set; }
        public string CompanyWebSite { get; set; }
        public string CompanyEmail { get; set; }
        public string CompanyPhone { get; set; }
        public string PresidentEmail { get; set; }
        public string PresidentPhone { get; set; }
        public string SecretaryEmail { get; set; }
        public string SecretaryPhone { get; set; }
        public string CustomerCareNumber { get; set; }
        public string TollFreeNumber { get; set; }
        public string FacebookUrl { get; set; }
        public string TwitterUrl { get; set; }
        public string YoutubeUrl { get; set; }
        public string SupportEmail { get; set; }
        public string EnqueryEmail { get; set; }
        public string PageTitle { get; set; }
        public string MetaDescription { get; set; }
        public string MetaKeywords { get; set; }
        public string Topline { get; set; }
        public long PageItems { get; set; }
        public string UpdatedBy { get; set; }
        /// <summary>
        /// A non-nullable DateTime, so it reads DateTime.MinValue until it is set.
        /// </summary>
        public DateTime UpdatedTime { get; set; }
        /// <summary>
        /// GetAppInfoDetailsByChapterId filters on this. A chapter with no row still gives back an
        /// entity, with AppInfoId left at 0.
        /// </summary>
        public long ChapterId { get; set; }
        public string BaseUrl { get; set; }
        public string UploadPath { get; set; }
        public string UserUploadPath { get; set; }
        public string UserSiteUrl { get; set; }
        public string ServerMapUrl { get; set; }
        public string AdminImageUrl { get; set; }
        public string AdminSiteUrl { get; set; }
        public string MailName { get; set; }
        public string SenderEmail { get; set; }
        public string MemberEmail { get; set; }
        public string ExhibitEmail { get; set; }
        public string EventsEmail { get; set; }
        public string ContactEmail { get; set; }
        public string DonationEmail { get; set; }
        public string VolunteerEmail { get; set; }
        public string SponsorshipEmail { get; set; }
        public string BrevoKey { get; set; }
        /// <summary>
        /// The three version numbers are ints and read 0 when unset, while the string settings stay
        /// null.
        /// </summary>
        public int AndroidVersion { get; set; }
        public int IOSVersion { get; set; }
        public int DesktopVersion { get; set; }
        public string AppUpdate { get; set; }
        public string CapchaSiteKey { get; set; }
        public string CapchaSecreatKey { get; set; }
        public string ShowCapcha { get; set; }
        public string GooglePlusUrl { get; set; }
        public string InstagramUrl { get; set; }
        public string WhatsappNumber { get; set; }
    }
}
