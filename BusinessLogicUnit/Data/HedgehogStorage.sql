-- Schema of the HedgehogStorage database that DataManager and DBMain use (SQL Server).
-- Strings are nvarchar, byte[] flags varbinary, dates datetime; every table has an identity ID
-- and the date of its last update.

CREATE TABLE [User] (
    [ID] int IDENTITY(1,1) PRIMARY KEY,
    [FirstName] nvarchar(100),
    [LastName] nvarchar(100),
    [UserName] nvarchar(255),
    [UserType] nvarchar(50),
    [RegistrationDate] datetime,
    [IsActive] varbinary(1),
    [LastUpdatedDate] datetime,
    [LastUpdatedBy] nvarchar(100)
);

CREATE TABLE [Authentication] (
    [ID] int IDENTITY(1,1) PRIMARY KEY,
    [UserID] int,
    [UserName] nvarchar(255),
    [Password] nvarchar(255),
    [GoldenQuestionOne] nvarchar(255),
    [GoldenQuestionOneAnswer] nvarchar(255),
    [GoldenQuestionTwo] nvarchar(255),
    [GoldenQuestionTwoAnswer] nvarchar(255),
    [LastUpdateDate] datetime
);

CREATE TABLE [Email] (
    [ID] int IDENTITY(1,1) PRIMARY KEY,
    [UserID] int,
    [Address] nvarchar(255),
    [IsActive] varbinary(1),
    [IsPrimary] varbinary(1),
    [LastUpdatedBy] nvarchar(100),
    [LastUpdateDate] datetime
);

CREATE TABLE [UserAddress] (
    [ID] int IDENTITY(1,1) PRIMARY KEY,
    [UserID] int,
    [AddressOne] nvarchar(255),
    [AddressTwo] nvarchar(255),
    [City] nvarchar(100),
    [State] nvarchar(50),
    [Zip] nvarchar(20),
    [IsActive] varbinary(1),
    [LastUpdatedBy] nvarchar(100),
    [LastUpdateDate] datetime
);

CREATE TABLE [SessionKey] (
    [ID] int IDENTITY(1,1) PRIMARY KEY,
    [UserID] int,
    [PrivateKey] nvarchar(4000),
    [PublicKey] nvarchar(4000),
    [SessionPassword] nvarchar(255),
    [IsOpenSession] varbinary(1),
    [IssueDate] datetime,
    [IsActive] varbinary(1),
    [LastUpdatedBy] nvarchar(100),
    [LastUpdateDate] datetime
);

CREATE TABLE [Phone] (
    [ID] int IDENTITY(1,1) PRIMARY KEY,
    [UserID] int,
    [AreaCode] int,
    [Number] nvarchar(50),
    [IsPrimary] varbinary(1),
    [PhoneType] nvarchar(50),
    [IsActive] varbinary(1),
    [LastUpdatedBy] nvarchar(100),
    [LastUpdateDate] datetime
);

CREATE TABLE [Company] (
    [ID] int IDENTITY(1,1) PRIMARY KEY,
    [LastUpdateDate] datetime
);

CREATE TABLE [CompanyAddress] (
    [ID] int IDENTITY(1,1) PRIMARY KEY,
    [LastUpdateDate] datetime
);

CREATE TABLE [CompanyAccount] (
    [ID] int IDENTITY(1,1) PRIMARY KEY,
    [LastUpdateDate] datetime
);

CREATE TABLE [Drive] (
    [ID] int IDENTITY(1,1) PRIMARY KEY,
    [LastUpdateDate] datetime
);

CREATE TABLE [FileSystem] (
    [ID] int IDENTITY(1,1) PRIMARY KEY,
    [LastUpdateDate] datetime
);

CREATE TABLE [Machine] (
    [ID] int IDENTITY(1,1) PRIMARY KEY,
    [LastUpdateDate] datetime
);
