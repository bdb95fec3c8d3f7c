-- LanleRia database (SQLite). Booleans are 0/1; dates are text written by the data layer.
-- Columns that the BLL reads without a DBNull check are NOT NULL with a default.

CREATE TABLE AppInfo (
    AppInfoId INTEGER PRIMARY KEY,
    SiteName TEXT,
    CompanyAddress TEXT,
    CompanyWebSite TEXT,
    CompanyEmail TEXT,
    CompanyPhone TEXT,
    PresidentEmail TEXT,
    PresidentPhone TEXT,
    SecretaryEmail TEXT,
    SecretaryPhone TEXT,
    CustomerCareNumber TEXT,
    TollFreeNumber TEXT,
    FacebookUrl TEXT,
    TwitterUrl TEXT,
    YoutubeUrl TEXT,
    SupportEmail TEXT,
    EnqueryEmail TEXT,
    PageTitle TEXT,
    MetaDescription TEXT,
    MetaKeywords TEXT,
    Topline TEXT,
    PageItems INTEGER,
    UpdatedBy TEXT,
    UpdatedTime TEXT NOT NULL DEFAULT CURRENT_TIMESTAMP,
    ChapterId INTEGER,
    BaseUrl TEXT,
    UploadPath TEXT,
    UserUploadPath TEXT,
    UserSiteUrl TEXT,
    ServerMapUrl TEXT,
    AdminImageUrl TEXT,
    AdminSiteUrl TEXT,
    MailName TEXT,
    SenderEmail TEXT,
    MemberEmail TEXT,
    ExhibitEmail TEXT,
    EventsEmail TEXT,
    ContactEmail TEXT,
    DonationEmail TEXT,
    VolunteerEmail TEXT,
    SponsorshipEmail TEXT,
    BrevoKey TEXT,
    AndroidVersion INTEGER,
    IOSVersion INTEGER,
    DesktopVersion INTEGER,
    AppUpdate TEXT,
    CapchaSiteKey TEXT,
    CapchaSecreatKey TEXT,
    ShowCapcha TEXT,
    GooglePlusUrl TEXT,
    InstagramUrl TEXT,
    WhatsappNumber TEXT,
    LayoutLogo TEXT,
    FaviconLogo TEXT,
    LoginLogo TEXT
);

CREATE TABLE PageDetails (
    PageDetailId INTEGER PRIMARY KEY,
    PageName TEXT,
    Heading TEXT,
    Description TEXT
);

-- MenuType is 'Main', 'Footer' or 'QuickLink'.
CREATE TABLE MenuItems (
    MenuItemId INTEGER PRIMARY KEY,
    DisplayName TEXT,
    PageLevel INTEGER NOT NULL DEFAULT 1,
    PageParentId INTEGER,
    IdPath TEXT,
    Position INTEGER,
    PageDetailId INTEGER,
    PageUrl TEXT,
    Target TEXT,
    DocumentUrl TEXT,
    OtherUrl TEXT,
    MenuType TEXT,
    IsActive INTEGER NOT NULL DEFAULT 1
);

CREATE TABLE Skills (
    SkillId INTEGER PRIMARY KEY,
    SkillName TEXT
);

CREATE TABLE Carriers (
    CarrierId INTEGER PRIMARY KEY,
    JobTitle TEXT,
    ShortDescription TEXT,
    JobDescription TEXT,
    EmploymentType TEXT,
    ExperienceLevel TEXT,
    NoOfPositions INTEGER,
    NoOfPeopleToHire INTEGER,
    HiringTimeline TEXT,
    SkillId INTEGER,
    Skills TEXT,
    CompanyName TEXT,
    ImageURL TEXT,
    Address TEXT,
    AreaName TEXT,
    City TEXT,
    State TEXT,
    Country TEXT,
    PostalCode TEXT,
    SalaryMin REAL,
    SalaryMax REAL,
    PayDisplayType TEXT,
    PayFrequency TEXT,
    Benefits TEXT,
    Languages TEXT,
    ApplyURL TEXT,
    IsActive INTEGER,
    OrderNo INTEGER,
    CreatedDate TEXT,
    CreatedBy TEXT,
    UpdatedDate TEXT,
    UpdatedBy TEXT
);

CREATE TABLE CarrierRegistrations (
    RegistrationId INTEGER PRIMARY KEY,
    CarrierId INTEGER,
    FirstName TEXT,
    LastName TEXT,
    PreferredFirstName TEXT,
    Email TEXT,
    Phone TEXT,
    ExperienceYears INTEGER,
    ResumeURL TEXT,
    linkedURL TEXT,
    WebsiteURL TEXT,
    Status TEXT,
    AdminComments TEXT,
    CreatedDate TEXT,
    CreatedBy TEXT,
    UpdatedDate TEXT,
    UpdatedBy TEXT
);

INSERT INTO AppInfo (AppInfoId) VALUES (1);
