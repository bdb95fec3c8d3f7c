/*
 * Sets up the SQLite database from Database/Schema.sql on first run, then goes through the BLL
 * layer. It saves the site settings, adds a job opening and an application, and prints the
 * settings, the first page of openings with their application counts, and every application.
 */
using System;
using System.IO;
using LanleRia.DAL;

// Usage: dotnet run --project example -- <database path>
string path = args.Length > 0 ? args[0] : "LanleRia.db";
// Checked before any command runs, because opening a connection to a missing SQLite file creates
// it empty.
bool isNew = !File.Exists(path);
DBHelper.ConnectionString = "Data Source=" + path;
if (isNew)
{
    DBHelper.ExecuteNonQuery(File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "Database", "Schema.sql")));
}

var appInfo = new LanleRia.BLL.AppInfo();
var carriers = new LanleRia.BLL.Carriers();
var registrations = new LanleRia.BLL.CarrierRegistrations();

string layoutLogo = "logo.png", faviconLogo = "", loginLogo = "";
// Only a row that already has AppInfoId 1 changes; if there is none, the DAL's UPDATE matches no
// row and returns 0.
appInfo.UpdateAppInfoDetails(new LanleRia.Entities.AppInfo { AppInfoId = 1, SiteName = "LanleRia", CompanyEmail = "info@example.com", PageItems = 10, UpdatedBy = "example" },
    ref layoutLogo, ref faviconLogo, ref loginLogo);

string imageUrl = "";
// CarrierId is not set here; the DAL inserts a new opening when it is 0.
long carrierId = carriers.InsertCarriers(new LanleRia.Entities.Carriers { JobTitle = "Backend Developer", CompanyName = "LanleRia", City = "Pune", NoOfPositions = 2, IsActive = true, CreatedBy = "example" }, ref imageUrl);

registrations.FECarrierRegistrationInsert(new LanleRia.Entities.CarrierRegistrations { CarrierId = carrierId, FirstName = "Asha", LastName = "Rao", Email = "asha@example.com", ExperienceYears = 4 });

int status = 0;
LanleRia.Entities.AppInfo settings = appInfo.GetAppInfoDetails(ref status);
Console.WriteLine($"Site: {settings.SiteName} <{settings.CompanyEmail}>, {settings.PageItems} items a page, updated {settings.UpdatedTime}");

int total = 0;
Console.WriteLine("Job openings:");
// Page 0 is the first page, and a PageItems of 0 or less falls back to 10 items a page.
foreach (LanleRia.Entities.Carriers job in carriers.GetCarriersListByVariable("", "", 0, settings.PageItems > 0 ? (int)settings.PageItems : 10, ref total))
{
    // RId is the opening's 1-based place in the whole sorted list, and each opening costs one more
    // count query.
    Console.WriteLine($"  {job.RId}. {job.JobTitle} at {job.CompanyName}, {job.City}: {carriers.GetCarrierRegistrationsCount(job.CarrierId, ref status)} application(s)");
}
Console.WriteLine($"  {total} in all");

Console.WriteLine("Applications:");
foreach (LanleRia.Entities.CarrierRegistrations application in registrations.GetCarrierRegistrationsList(ref status))
{
    Console.WriteLine($"  #{application.RegistrationId} {application.FirstName} <{application.Email}> for job {application.CarrierId}: {application.Status}");
}
