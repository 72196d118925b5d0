-- Schema of the authStore database (SQLite), shaped like SQL Server's application services
-- tables. The start script creates src/App_Data/authStore.db from this file when it is missing.
CREATE TABLE aspnet_Users (
    UserId TEXT PRIMARY KEY,
    UserName TEXT NOT NULL,
    LoweredUserName TEXT NOT NULL UNIQUE,
    LastActivityDate DATETIME
);
CREATE TABLE aspnet_Membership (
    UserId TEXT PRIMARY KEY REFERENCES aspnet_Users (UserId),
    Password TEXT NOT NULL,
    PasswordSalt TEXT NOT NULL,
    Email TEXT,
    PasswordQuestion TEXT,
    PasswordAnswer TEXT,
    IsApproved INTEGER NOT NULL DEFAULT 1,
    IsLockedOut INTEGER NOT NULL DEFAULT 0,
    CreateDate DATETIME,
    LastLoginDate DATETIME,
    LastPasswordChangedDate DATETIME,
    LastLockoutDate DATETIME,
    FailedPasswordAttemptCount INTEGER NOT NULL DEFAULT 0,
    Comment TEXT
);
CREATE TABLE aspnet_Roles (
    RoleId TEXT PRIMARY KEY,
    RoleName TEXT NOT NULL,
    LoweredRoleName TEXT NOT NULL UNIQUE
);
CREATE TABLE aspnet_UsersInRoles (
    UserId TEXT NOT NULL REFERENCES aspnet_Users (UserId),
    RoleId TEXT NOT NULL REFERENCES aspnet_Roles (RoleId),
    PRIMARY KEY (UserId, RoleId)
);
CREATE TABLE OrganizationUnits (
    OrganizationID INTEGER PRIMARY KEY,
    Name TEXT NOT NULL,
    LastAccessDate DATETIME
);
CREATE TABLE OrganizationUnitUsers (
    UserId TEXT PRIMARY KEY REFERENCES aspnet_Users (UserId),
    OrganizationID INTEGER NOT NULL REFERENCES OrganizationUnits (OrganizationID)
);
CREATE TABLE aspnet_WebEvent_Events (
    EventId TEXT PRIMARY KEY,
    EventTimeUtc DATETIME NOT NULL,
    EventTime DATETIME NOT NULL,
    EventType TEXT NOT NULL,
    EventSequence INTEGER,
    EventOccurrence INTEGER,
    EventCode INTEGER NOT NULL,
    EventDetailCode INTEGER NOT NULL,
    Message TEXT,
    ApplicationPath TEXT,
    ApplicationVirtualPath TEXT,
    MachineName TEXT,
    RequestUrl TEXT,
    ExceptionType TEXT,
    Details TEXT
);
