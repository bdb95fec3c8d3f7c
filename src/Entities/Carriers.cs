/*
 * A job opening with its title, descriptions, employment terms, location, salary range, pay
 * display, an active flag and a display order. GetCarriersList orders openings by OrderNo, and
 * UpdateCarrierstatus flips IsActive.
 */
using System;

namespace LanleRia.Entities
{
    public class Carriers
    {
        /// <summary>
        /// The row's position across the whole sorted result, not within the page. For example,
        /// page 1 of size 2 over three openings holds one row, numbered 3.
        /// </summary>
        public int RId { get; set; }
        public long CarrierId { get; set; }
        public string JobTitle { get; set; }
        public string ShortDescription { get; set; }
        public string JobDescription { get; set; }
        public string EmploymentType { get; set; }
        public string ExperienceLevel { get; set; }
        public int NoOfPositions { get; set; }
        public int NoOfPeopleToHire { get; set; }
        public string HiringTimeline { get; set; }
        public long SkillId { get; set; }
        /// <summary>
        /// Filled from the Skills table through SkillId. Skills is free text stored on the opening
        /// itself.
        /// </summary>
        public string SkillName { get; set; }
        public string Skills { get; set; }
        public string CompanyName { get; set; }
        /// <summary>
        /// When an edit leaves this empty, the stored image is kept. The image that was stored
        /// before the save is handed back through InsertCarriers' ref argument.
        /// </summary>
        public string ImageURL { get; set; }
        public string Address { get; set; }
        public string AreaName { get; set; }
        public string City { get; set; }
        public string State { get; set; }
        public string Country { get; set; }
        public string PostalCode { get; set; }
        /// <summary>
        /// Decimal values round-trip exactly. The tests store 1000.5 and read it back.
        /// </summary>
        public decimal SalaryMin { get; set; }
        public decimal SalaryMax { get; set; }
        public string PayDisplayType { get; set; }
        public string PayFrequency { get; set; }
        public string Benefits { get; set; }
        public string Languages { get; set; }
        public string ApplyURL { get; set; }
        public bool IsActive { get; set; }
        public long OrderNo { get; set; }
        public DateTime CreatedDate { get; set; }
        public string CreatedBy { get; set; }
        public DateTime UpdatedDate { get; set; }
        public string UpdatedBy { get; set; }
    }
}
