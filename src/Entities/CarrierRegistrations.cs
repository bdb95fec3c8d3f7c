/*
 * One job application against an opening in Carriers, linked by CarrierId, with the applicant's
 * contact details, resume and profile links, a review Status with admin comments, and creation and
 * update stamps. RegistrationId is the stored key.
 */
using System;

namespace LanleRia.Entities
{
    public class CarrierRegistrations
    {
        /// <summary>
        /// Not a key. The paged list fills it with the row's position in the sorted result,
        /// starting at 1.
        /// </summary>
        public long RId { get; set; }
        public long RegistrationId { get; set; }
        public long CarrierId { get; set; }
        public string JobTitle { get; set; }
        public string FirstName { get; set; }
        public string LastName { get; set; }
        public string PreferredFirstName { get; set; }
        public string Email { get; set; }
        public string Phone { get; set; }
        public int ExperienceYears { get; set; }
        public string ResumeURL { get; set; }
        public string linkedURL { get; set; }
        public string WebsiteURL { get; set; }
        /// <summary>
        /// The public insert stores Pending whatever this holds. UpdateStatus later overwrites it.
        /// </summary>
        public string Status { get; set; }
        public string AdminComments { get; set; }
        public DateTime CreatedDate { get; set; }
        public string CreatedBy { get; set; }
        public DateTime UpdatedDate { get; set; }
        public string UpdatedBy { get; set; }
    }
}
