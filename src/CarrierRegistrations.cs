/*
 * Converts carrier-registration data between the data-access layer and entity objects, so callers
 * get typed `Entities.CarrierRegistrations` objects instead of `DataTable` rows. Every method
 * forwards to one shared DAL instance. The insert and update methods send an entity down and pass
 * back the DAL's numeric result. The read methods take the returned rows and map each column by
 * name, turning database nulls into null strings, zero numbers or `DateTime.MinValue`. The paged
 * list asks for the page before when the requested page comes back empty.
 */
using System;
using System.Collections.Generic;
using System.Data;
using LanleRia.DAL;

namespace LanleRia.BLL
{
    public class CarrierRegistrations
    {
        /// <summary>
        /// One DAL object is created per instance of this class, and every method below goes
        /// through it, so any state the DAL keeps is shared by all calls made on the same instance.
        /// </summary>
        DAL.CarrierRegistrations _CarrierRegistrations = new DAL.CarrierRegistrations();
        /// <summary>
        /// Function to Insert CarrierRegistrations
        /// </summary>
        /// <param name="objRegistration"></param>        
        /// <returns>long</returns>
        public long InsertCarrierRegistration(Entities.CarrierRegistrations objRegistration)
        {
            // Stays 0 when a null entity is passed, because the DAL is then never called; a 0
            // result can mean either that nothing was sent or that the DAL itself returned 0.
            long Result = 0;

            if (objRegistration != null)
            {
                // The value is whatever the DAL insert returns, passed back without any check.
                Result = _CarrierRegistrations.InsertCarrierRegistration(objRegistration);
            }

            return Result;
        }

        /// <summary>
        /// Function to update Carrier Registration
        /// </summary>
        /// <param name="objRegistration"></param>
        /// <returns></returns>
        public long UpdateCarrierRegistration(Entities.CarrierRegistrations objRegistration)
        {
            // Works the same way as the insert: 0 is returned without touching the database when
            // the entity is null.
            long Result = 0;
            if (objRegistration != null)
            {
                // All change detection and row matching is left to the DAL; the entity goes down
                // unchanged.
                Result = _CarrierRegistrations.UpdateCarrierRegistration(objRegistration);
            }
            return Result;
        }

        /// <summary>
        /// Method to delete Carrier Registration
        /// </summary>       
        /// <param name="RegistrationId"></param>
        public long DeleteCarrierRegistration(long RegistrationId)
        {
            // Unlike `GetCarrierRegistrationById`, a zero id is not filtered out here, so it still
            // reaches the DAL.
            return _CarrierRegistrations.DeleteCarrierRegistration(RegistrationId);
        }


        /// <summary>
        /// To Update Approval Status
        /// </summary>
        /// <param name="RegistrationId"></param>
        /// <param name="Status"></param>
        /// <returns></returns>
        public long UpdateStatus(long RegistrationId, string Status)
        {
            // The status text is passed through as given; no value list or check is applied at
            // this layer.
            return _CarrierRegistrations.UpdateStatus(RegistrationId, Status);
        }


        /// <summary>
        ///Get CarrierRegistrations By RegistrationId
        /// </summary>
        /// <param name="RegistrationId"></param>
        /// <param name="status"></param>
        /// <returns></returns>
        public Entities.CarrierRegistrations GetCarrierRegistrationById(long RegistrationId, ref int status)
        {
            // The entity is created before any lookup so the method never returns null. When the
            // id is 0 or the lookup does not give exactly one row, the caller receives this
            // default object, with `RegistrationId` 0 and null strings.
            Entities.CarrierRegistrations objRegistration = new Entities.CarrierRegistrations();


            // A zero id skips the database call completely, so `status` keeps whatever value the
            // caller put in it.
            if (RegistrationId != 0)
            {
                DataTable dt = _CarrierRegistrations.GetCarrierRegistrationById(RegistrationId, ref status);

                // Zero rows and two or more rows are both treated as "not found" and leave the
                // default entity unchanged.
                if (dt.Rows.Count == 1)
                {
                    DataRow dr = dt.Rows[0];

                    // `RegistrationId` is the only column read without a `DBNull` check, so it is
                    // expected to always hold a value.
                    objRegistration.RegistrationId = Convert.ToInt64(dr["RegistrationId"]);
                    // Nullable columns are mapped the same way throughout: `DBNull` becomes 0 for
                    // numbers, null for strings and `DateTime.MinValue` for dates.
                    objRegistration.CarrierId = dr["CarrierId"] != DBNull.Value ? Convert.ToInt64(dr["CarrierId"]) : 0;
                    objRegistration.FirstName = dr["FirstName"] != DBNull.Value ? dr["FirstName"].ToString() : null;
                    objRegistration.LastName = dr["LastName"] != DBNull.Value ? dr["LastName"].ToString() : null;
                    objRegistration.PreferredFirstName = dr["PreferredFirstName"] != DBNull.Value ? dr["PreferredFirstName"].ToString() : null;
                    objRegistration.Email = dr["Email"] != DBNull.Value ? dr["Email"].ToString() : null;
                    objRegistration.Phone = dr["Phone"] != DBNull.Value ? dr["Phone"].ToString() : null;
                    objRegistration.ExperienceYears = dr["ExperienceYears"] != DBNull.Value ? Convert.ToInt32(dr["ExperienceYears"]) : 0;
                    objRegistration.ResumeURL = dr["ResumeURL"] != DBNull.Value ? dr["ResumeURL"].ToString() : null;
                    objRegistration.Status = dr["Status"] != DBNull.Value ? dr["Status"].ToString() : null;
                    objRegistration.AdminComments = dr["AdminComments"] != DBNull.Value ? dr["AdminComments"].ToString() : null;
                    // `DateTime.MinValue` acts as the "no date" marker, so callers must compare
                    // against it rather than against null.
                    objRegistration.CreatedDate = dr["CreatedDate"] != DBNull.Value ? Convert.ToDateTime(dr["CreatedDate"]) : DateTime.MinValue;
                    objRegistration.CreatedBy = dr["CreatedBy"] != DBNull.Value ? dr["CreatedBy"].ToString() : null;
                    objRegistration.UpdatedDate = dr["UpdatedDate"] != DBNull.Value ? Convert.ToDateTime(dr["UpdatedDate"]) : DateTime.MinValue;
                    objRegistration.UpdatedBy = dr["UpdatedBy"] != DBNull.Value ? dr["UpdatedBy"].ToString() : null;
                    objRegistration.linkedURL = dr["linkedURL"] != DBNull.Value ? dr["linkedURL"].ToString() : null;
                    objRegistration.WebsiteURL = dr["WebsiteURL"] != DBNull.Value ? dr["WebsiteURL"].ToString() : null;
                }
            }

            return objRegistration;
        }

        /// <summary>
        /// A direct pass-through with no zero-id guard, unlike
        /// `Carriers.GetCarrierRegistrationsCount`, which returns 0 for id 0 without calling the
        /// database.
        /// </summary>
        public int GetCarrierRegistrationCountByCarrierId(long carrierId, ref int status)
        {
            return _CarrierRegistrations.GetCarrierRegistrationCountByCarrierId(carrierId,ref status);
        }


        /// <summary>
        /// Method to get registrations by carrier
        /// </summary>
        /// <param name="CarrierId"></param>
        /// <param name="Search"></param>
        /// <param name="Sort"></param>
        /// <param name="PageNo"></param>
        /// <param name="Items"></param>
        /// <param name="Total"></param>
        /// <returns></returns>
        public List<Entities.CarrierRegistrations> GetCarrierRegistrationsListByVariable(long CarrierId, string Search, string Sort, int PageNo, int Items, ref int Total)
        {
            // An empty list, never null, is returned when no rows come back.
            List<Entities.CarrierRegistrations> registrationsList = new List<Entities.CarrierRegistrations>();
            // `Total` is filled by the DAL call, presumably with the number of matching records,
            // and is overwritten again if the fallback query below runs.
            DataTable dt = _CarrierRegistrations.GetCarrierRegistrationsListByVariable(CarrierId, Search, Sort, PageNo, Items, ref Total);
            // If the requested page is empty and is not page 0, the previous page is fetched once
            // instead. For example, an empty page 3 is re-queried as page 2. There is only one
            // step back, so if page 2 is also empty the result is still an empty list.
            if (dt.Rows.Count == 0 && PageNo != 0)
            {
                dt = _CarrierRegistrations.GetCarrierRegistrationsListByVariable(CarrierId, Search, Sort, PageNo - 1, Items, ref Total);
            }
            if (dt.Rows.Count != 0)
            {
                foreach (DataRow dr in dt.Rows)
                {
                    Entities.CarrierRegistrations objCarReg = new Entities.CarrierRegistrations();
                    // `RId` appears only in this paged result and is read without a null check, so
                    // the paged query is expected to supply it for every row.
                    objCarReg.RId = Convert.ToInt64(dr["RId"]);
                    objCarReg.RegistrationId = Convert.ToInt64(dr["RegistrationId"]);
                    objCarReg.CarrierId = dr["CarrierId"] != DBNull.Value ? Convert.ToInt64(dr["CarrierId"]) : 0;
                    // `JobTitle` is mapped here but not in `GetCarrierRegistrationById`, so the
                    // single-record lookup leaves it unset.
                    objCarReg.JobTitle = dr["JobTitle"] != DBNull.Value ? dr["JobTitle"].ToString() : null;
                    objCarReg.FirstName = dr["FirstName"] != DBNull.Value ? dr["FirstName"].ToString() : null;
                    objCarReg.LastName = dr["LastName"] != DBNull.Value ? dr["LastName"].ToString() : null;
                    objCarReg.PreferredFirstName = dr["PreferredFirstName"] != DBNull.Value ? dr["PreferredFirstName"].ToString() : null;
                    objCarReg.Email = dr["Email"] != DBNull.Value ? dr["Email"].ToString() : null;
                    objCarReg.Phone = dr["Phone"] != DBNull.Value ? dr["Phone"].ToString() : null;
                    objCarReg.ExperienceYears = dr["ExperienceYears"] != DBNull.Value ? Convert.ToInt32(dr["ExperienceYears"]) : 0;
                    objCarReg.ResumeURL = dr["ResumeURL"] != DBNull.Value ? dr["ResumeURL"].ToString() : null;
                    objCarReg.Status = dr["Status"] != DBNull.Value ? dr["Status"].ToString() : null;
                    objCarReg.AdminComments = dr["AdminComments"] != DBNull.Value ? dr["AdminComments"].ToString() : null;
                    objCarReg.CreatedDate = dr["CreatedDate"] != DBNull.Value ? Convert.ToDateTime(dr["CreatedDate"]) : DateTime.MinValue;
                    objCarReg.CreatedBy = dr["CreatedBy"] != DBNull.Value ? dr["CreatedBy"].ToString() : null;
                    objCarReg.UpdatedDate = dr["UpdatedDate"] != DBNull.Value ? Convert.ToDateTime(dr["UpdatedDate"]) : DateTime.MinValue;
                    objCarReg.UpdatedBy = dr["UpdatedBy"] != DBNull.Value ? dr["UpdatedBy"].ToString() : null;
                    objCarReg.linkedURL = dr["linkedURL"] != DBNull.Value ? dr["linkedURL"].ToString() : null;
                    objCarReg.WebsiteURL = dr["WebsiteURL"] != DBNull.Value ? dr["WebsiteURL"].ToString() : null;

                    registrationsList.Add(objCarReg);
                }

            }
            return registrationsList;
        }


        /// <summary>
        /// Get CarrierRegistrations List
        /// </summary>
        /// <returns></returns>
        public List<Entities.CarrierRegistrations> GetCarrierRegistrationsList(ref int status)
        {
            // Like the paged version, this returns an empty list rather than null when there are
            // no rows.
            List<Entities.CarrierRegistrations> registrationsList = new List<Entities.CarrierRegistrations>();
            DataTable dt = _CarrierRegistrations.GetCarrierRegistrationsList(ref status);

            if (dt.Rows.Count > 0)
            {
                foreach (DataRow dr in dt.Rows)
                {
                    // String columns here use `?.ToString()` instead of a `DBNull` check.
                    // `DBNull.ToString()` returns an empty string, so database nulls become ""
                    // here but null in the other mappings. `LastName`, `PreferredFirstName`,
                    // `JobTitle`, `linkedURL` and `WebsiteURL` are not set at all.
                    Entities.CarrierRegistrations objReg = new Entities.CarrierRegistrations
                    {
                        RegistrationId = Convert.ToInt64(dr["RegistrationId"]),
                        CarrierId = dr["CarrierId"] != DBNull.Value ? Convert.ToInt64(dr["CarrierId"]) : 0,
                        FirstName = dr["FirstName"]?.ToString(),
                        Email = dr["Email"]?.ToString(),
                        Phone = dr["Phone"]?.ToString(),
                        ExperienceYears = dr["ExperienceYears"] != DBNull.Value ? Convert.ToInt32(dr["ExperienceYears"]) : 0,
                        ResumeURL = dr["ResumeURL"]?.ToString(),
                        Status = dr["Status"]?.ToString(),
                        AdminComments = dr["AdminComments"]?.ToString(),
                        CreatedDate = dr["CreatedDate"] != DBNull.Value ? Convert.ToDateTime(dr["CreatedDate"]) : DateTime.MinValue,
                        CreatedBy = dr["CreatedBy"]?.ToString(),
                        UpdatedDate = dr["UpdatedDate"] != DBNull.Value ? Convert.ToDateTime(dr["UpdatedDate"]) : DateTime.MinValue,
                        UpdatedBy = dr["UpdatedBy"]?.ToString(),

                    };
                    registrationsList.Add(objReg);
                }
            }

            return registrationsList;
        }


        /// <summary>
        /// Function to carrier registration from Front End
        /// </summary>
        /// <param name="objRegistration"></param>
        /// <returns></returns>
        public long FECarrierRegistrationInsert(Entities.CarrierRegistrations objRegistration)
        {
            // Guarded like the admin insert: a null entity returns 0 without any database call.
            long Result = 0;

            if (objRegistration != null)
            {
                // Uses a separate DAL insert method from `InsertCarrierRegistration`, so the two
                // entry points may write different columns or apply different defaults.
                Result = _CarrierRegistrations.FeInsertCarrierRegistration(objRegistration);
            }

            return Result;
        }
    }
}
