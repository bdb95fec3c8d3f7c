/*
 * Converts job-posting ("carrier") data from the data-access layer into `Entities.Carriers`
 * objects, and passes inserts, deletes and status changes down to it. Every method goes through
 * one DAL instance held by the object. The read methods map `DataTable` columns by name. Most
 * nullable columns become null, 0, false or `DateTime.MinValue`, but some string columns use
 * `?.ToString()` and come out as empty strings instead. The paged list falls back to the previous
 * page when the requested page is empty, and a registration count can be read for a posting.
 */
using LanleRia.DAL;
using System;
using System.Collections.Generic;
using System.Data;

namespace LanleRia.BLL
{
    public class Carriers
    {
        /// <summary>
        /// A single DAL instance per object, shared by all the methods below.
        /// </summary>
        DAL.Carriers _Carriers = new DAL.Carriers();
        /// <summary>
        /// method to insert in database
        /// </summary>
        /// <param name="objCarriers"></param>
        /// <param name="ImageUrl"></param>
        /// <returns></returns>
        public long InsertCarriers(Entities.Carriers objCarriers,ref string ImageUrl)
        {
            // When `objCarriers` is null, 0 is returned and `ImageUrl` keeps the value the caller
            // passed in, because the DAL is never called.
            long Result = 0;

           
            if (objCarriers != null)
            {
                // `ImageUrl` is passed by reference, so the DAL may change the caller's variable,
                // for example to the image path it stored.
                Result = _Carriers.InsertCarriers(objCarriers, ref ImageUrl);
            }

            return Result;
        }

        /// <summary>
        /// Method to delete Carrier
        /// </summary>       
        /// <param name="CarrierId"></param>
        public long DeleteCarriers(long CarrierId)
        {
            // No id check at this layer; a zero id still reaches the DAL.
            return _Carriers.DeleteCarriers(CarrierId);
        }

        /// <summary>
        /// Function to update the status
        /// </summary>
        /// <param name="CarrierId"></param>
        /// <returns></returns>
        public long UpdateCarrierstatus(long CarrierId)
        {
            // Only the id is sent, so the new status value, or whether it is toggled, is decided
            // entirely inside the DAL.
            return _Carriers.UpdateCarrierStatus(CarrierId);
        }


        /// <summary>
        /// Function to carriers list
        /// </summary>
        /// <returns></returns>
        public List<Entities.Carriers> GetCarriersList(ref int status)
        {
            // An empty list, not null, is returned when there are no postings.
            List<Entities.Carriers> CarriersList = new List<Entities.Carriers>();
            DataTable dtCarriers = _Carriers.GetCarriersList(ref status);

            if (dtCarriers.Rows.Count != 0)
            {
                foreach (DataRow drCarriers in dtCarriers.Rows)
                {
                    // This list maps only `CarrierId` and `JobTitle`; every other property keeps
                    // its default. This makes it suitable for dropdown-style lookups but not for
                    // full details.
                    Entities.Carriers objCarr = new Entities.Carriers();
                    objCarr.CarrierId = Convert.ToInt64(drCarriers["CarrierId"]);
                    // `?.ToString()` turns a database null into an empty string here, because
                    // `DBNull.ToString()` returns "".
                    objCarr.JobTitle = drCarriers["JobTitle"]?.ToString();

                    CarriersList.Add(objCarr);
                }
            }
            return CarriersList;

        }

        /// <summary>
        /// Function to get Carriers By Id
        /// </summary>
        /// <param name="carrierId"></param>
        /// <returns></returns>
        public Entities.Carriers GetCarriersById(long carrierId, ref int status)
        {
            // Created up front so the caller never receives null. An id of 0, or any row count
            // other than one, gives back this default object with `CarrierId` 0.
            Entities.Carriers objcarriers = new Entities.Carriers();


            // A zero id skips the query, leaving `status` untouched.
            if (carrierId != 0)
            {
                DataTable dtCarriers = _Carriers.GetCarriersById(carrierId, ref status);

                if (dtCarriers.Rows.Count == 1)
                {
                    DataRow dr = dtCarriers.Rows[0];
                    // `CarrierId` is converted without a `DBNull` check, so the row must always
                    // carry it.
                    objcarriers.CarrierId = Convert.ToInt64(dr["CarrierId"]);
                    objcarriers.JobTitle = dr["JobTitle"] != DBNull.Value ? dr["JobTitle"].ToString() : null;
                    objcarriers.ShortDescription = dr["ShortDescription"] != DBNull.Value ? dr["ShortDescription"].ToString() : null;
                    objcarriers.JobDescription = dr["JobDescription"] != DBNull.Value ? dr["JobDescription"].ToString() : null;
                    objcarriers.EmploymentType = dr["EmploymentType"] != DBNull.Value ? dr["EmploymentType"].ToString() : null;
                    // `ExperienceLevel`, `ImageURL`, `CreatedBy` and `UpdatedBy` use
                    // `?.ToString()`, so a database null gives "" instead of the null produced for
                    // the neighbouring columns.
                    objcarriers.ExperienceLevel = dr["ExperienceLevel"]?.ToString();
                    objcarriers.NoOfPositions = dr["NoOfPositions"] != DBNull.Value ? Convert.ToInt32(dr["NoOfPositions"]) : 0;
                    objcarriers.NoOfPeopleToHire = dr["NoOfPeopleToHire"] != DBNull.Value ? Convert.ToInt32(dr["NoOfPeopleToHire"]) : 0;
                    objcarriers.HiringTimeline = dr["HiringTimeline"] != DBNull.Value ? dr["HiringTimeline"].ToString() : null;
                    // Both the single `SkillId` and the `Skills` text are read; `SkillName` is
                    // filled only by the paged list.
                    objcarriers.SkillId = dr["SkillId"] != DBNull.Value ? Convert.ToInt64(dr["SkillId"]) : 0;                                      
                    objcarriers.CompanyName = dr["CompanyName"] != DBNull.Value ? dr["CompanyName"].ToString() : null;
                    objcarriers.ImageURL = dr["ImageURL"]?.ToString();
                    objcarriers.Address = dr["Address"] != DBNull.Value ? dr["Address"].ToString() : null;
                    objcarriers.AreaName = dr["AreaName"] != DBNull.Value ? dr["AreaName"].ToString() : null;
                    objcarriers.City = dr["City"] != DBNull.Value ? dr["City"].ToString() : null;
                    objcarriers.State = dr["State"] != DBNull.Value ? dr["State"].ToString() : null;
                    objcarriers.Country = dr["Country"] != DBNull.Value ? dr["Country"].ToString() : null;
                    objcarriers.PostalCode = dr["PostalCode"] != DBNull.Value ? dr["PostalCode"].ToString() : null;
                    // A null salary becomes 0, so a missing salary and a salary of zero look the
                    // same to callers.
                    objcarriers.SalaryMin = dr["SalaryMin"] != DBNull.Value ? Convert.ToDecimal(dr["SalaryMin"]) : 0;
                    objcarriers.SalaryMax = dr["SalaryMax"] != DBNull.Value ? Convert.ToDecimal(dr["SalaryMax"]) : 0;
                    objcarriers.PayDisplayType = dr["PayDisplayType"] != DBNull.Value ? dr["PayDisplayType"].ToString() : null;
                    objcarriers.PayFrequency = dr["PayFrequency"] != DBNull.Value ? dr["PayFrequency"].ToString() : null;
                    objcarriers.Benefits = dr["Benefits"] != DBNull.Value ? dr["Benefits"].ToString() : null;
                    objcarriers.Languages = dr["Languages"] != DBNull.Value ? dr["Languages"].ToString() : null;
                    objcarriers.ApplyURL = dr["ApplyURL"] != DBNull.Value ? dr["ApplyURL"].ToString() : null;
                    // The `&&` short-circuits, so a database null yields `false` without calling
                    // `Convert.ToBoolean` on `DBNull`.
                    objcarriers.IsActive = dr["IsActive"] != DBNull.Value && Convert.ToBoolean(dr["IsActive"]);
                    objcarriers.OrderNo = dr["OrderNo"] != DBNull.Value ? Convert.ToInt64(dr["OrderNo"]) : 0;
                    objcarriers.CreatedDate = dr["CreatedDate"] != DBNull.Value ? Convert.ToDateTime(dr["CreatedDate"]) : DateTime.MinValue;
                    objcarriers.CreatedBy = dr["CreatedBy"]?.ToString();
                    objcarriers.UpdatedDate = dr["UpdatedDate"] != DBNull.Value ? Convert.ToDateTime(dr["UpdatedDate"]) : DateTime.MinValue;
                    objcarriers.UpdatedBy = dr["UpdatedBy"]?.ToString();
                    objcarriers.Skills= dr["Skills"] != DBNull.Value ? dr["Skills"].ToString() : null;

                }
            }

            return objcarriers;
        }


        /// <summary>
        /// Method to get no of registrations by carrier
        /// </summary>
        /// <param name="carrierId"></param>
        /// <param name="status"></param>
        /// <returns></returns>
        public int GetCarrierRegistrationsCount(long carrierId, ref int status)
        {
            // Returns 0 when `carrierId` is 0, because the DAL is then not called.
            int registrationsCount = 0;
            try
            {
                // A zero id is treated as "no posting" and skips the database call, so `status` is
                // left as the caller set it.
                if (carrierId != 0)
                {
                    registrationsCount = _Carriers.GetCarrierRegistrationsCount(carrierId, ref status);
                }
            }
            catch (Exception ex)
            {
                // Any exception from the DAL is re-thrown, so the caller sees the failure rather
                // than a 0 count.
                throw ex;
            }
            return registrationsCount;
        }

        /// <summary>
        /// Function to get carriers list
        /// </summary>
        /// <param name="search"></param>
        /// <param name="sort"></param>
        /// <param name="pageNo"></param>
        /// <param name="items"></param>
        /// <param name="total"></param>
        /// <returns></returns>
        public List<Entities.Carriers> GetCarriersListByVariable(string search, string sort, int pageNo, int items, ref int total)
        {
            // Returns an empty list rather than null if both queries below give no rows.
            List<Entities.Carriers> CarriersList = new List<Entities.Carriers>();
            // The DAL fills `total`, presumably with the full match count; a fallback query
            // overwrites it.
            DataTable dt = _Carriers.GetCarriersListByVariable(search, sort, pageNo, items, ref total);
            // If a non-zero page is empty, the previous page is requested once. For example,
            // asking for page 4 after its last posting has gone returns page 3. An empty previous
            // page still yields an empty list, with no further step back.
            if (dt.Rows.Count == 0 && pageNo != 0)
            {
                dt = _Carriers.GetCarriersListByVariable(search, sort, pageNo - 1, items, ref total);
            }
            if (dt.Rows.Count != 0)
            {
                foreach (DataRow dr in dt.Rows)
                {
                    Entities.Carriers carriers = new Entities.Carriers();

                    // `RId` is turned into a string and then parsed as an `int`. This differs from
                    // the registrations list, which reads `RId` as a `long`, and it throws if the
                    // column is null.
                    carriers.RId = Convert.ToInt32(dr["RId"].ToString());
                    carriers.CarrierId = Convert.ToInt64(dr["CarrierId"]);
                    // Uses `?.ToString()`, so a null title comes out as "" here.
                    carriers.JobTitle = dr["JobTitle"]?.ToString();
                    carriers.ShortDescription = dr["ShortDescription"] != DBNull.Value ? dr["ShortDescription"].ToString() : null;
                    carriers.JobDescription = dr["JobDescription"] != DBNull.Value ? dr["JobDescription"].ToString() : null;
                    carriers.EmploymentType = dr["EmploymentType"] != DBNull.Value ? dr["EmploymentType"].ToString() : null;
                    carriers.ExperienceLevel = dr["ExperienceLevel"] != DBNull.Value ? dr["ExperienceLevel"].ToString() : null;
                    carriers.NoOfPositions = dr["NoOfPositions"] != DBNull.Value ? Convert.ToInt32(dr["NoOfPositions"]) : 0;
                    carriers.NoOfPeopleToHire = dr["NoOfPeopleToHire"] != DBNull.Value ? Convert.ToInt32(dr["NoOfPeopleToHire"]) : 0;
                    carriers.HiringTimeline = dr["HiringTimeline"] != DBNull.Value ? dr["HiringTimeline"].ToString() : null;
                    carriers.SkillId = dr["SkillId"] != DBNull.Value ? Convert.ToInt64(dr["SkillId"]) : 0;
                    carriers.CompanyName = dr["CompanyName"] != DBNull.Value ? dr["CompanyName"].ToString() : null;
                    // Here a null `ImageURL` becomes null, while `GetCarriersById` gives "" for
                    // the same column, so callers that check for an empty image must handle both.
                    carriers.ImageURL = dr["ImageURL"] != DBNull.Value ? dr["ImageURL"].ToString() : null;
                    carriers.Address = dr["Address"] != DBNull.Value ? dr["Address"].ToString() : null;
                    carriers.AreaName = dr["AreaName"] != DBNull.Value ? dr["AreaName"].ToString() : null;
                    carriers.City = dr["City"] != DBNull.Value ? dr["City"].ToString() : null;
                    carriers.State = dr["State"] != DBNull.Value ? dr["State"].ToString() : null;
                    carriers.Country = dr["Country"] != DBNull.Value ? dr["Country"].ToString() : null;
                    carriers.PostalCode = dr["PostalCode"] != DBNull.Value ? dr["PostalCode"].ToString() : null;
                    carriers.SalaryMin = dr["SalaryMin"] != DBNull.Value ? Convert.ToDecimal(dr["SalaryMin"]) : 0;
                    carriers.SalaryMax = dr["SalaryMax"] != DBNull.Value ? Convert.ToDecimal(dr["SalaryMax"]) : 0;
                    carriers.PayDisplayType = dr["PayDisplayType"] != DBNull.Value ? dr["PayDisplayType"].ToString() : null;
                    carriers.PayFrequency = dr["PayFrequency"] != DBNull.Value ? dr["PayFrequency"].ToString() : null;
                    carriers.Benefits = dr["Benefits"] != DBNull.Value ? dr["Benefits"].ToString() : null;
                    carriers.Languages = dr["Languages"] != DBNull.Value ? dr["Languages"].ToString() : null;
                    carriers.ApplyURL = dr["ApplyURL"] != DBNull.Value ? dr["ApplyURL"].ToString() : null;
                    // Short-circuit evaluation maps a database null to `false` without trying to
                    // convert it.
                    carriers.IsActive = dr["IsActive"] != DBNull.Value && Convert.ToBoolean(dr["IsActive"]);
                    carriers.OrderNo = dr["OrderNo"] != DBNull.Value ? Convert.ToInt64(dr["OrderNo"]) : 0;
                    carriers.CreatedDate = dr["CreatedDate"] != DBNull.Value ? Convert.ToDateTime(dr["CreatedDate"]) : DateTime.MinValue;
                    carriers.CreatedBy = dr["CreatedBy"]?.ToString();
                    carriers.UpdatedDate = dr["UpdatedDate"] != DBNull.Value ? Convert.ToDateTime(dr["UpdatedDate"]) : DateTime.MinValue;
                    carriers.UpdatedBy = dr["UpdatedBy"]?.ToString();
                    carriers.Skills= dr["Skills"] != DBNull.Value ? dr["Skills"].ToString() : null;
                    // `SkillName` is only mapped in this paged list; the single-posting lookup
                    // leaves it unset.
                    carriers.SkillName= dr["SkillName"] != DBNull.Value ? dr["SkillName"].ToString() : null;

                    // Rows are added in the order the DAL returned them, so the sort order comes
                    // entirely from the `sort` argument passed down.
                    CarriersList.Add(carriers);
                }

            }
            return CarriersList;
        }
    }
}
