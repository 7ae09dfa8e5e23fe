-- SQLite schema for the SQL Server stand-in (stubs/SqlServer): the tables OSSDBContext maps, tblInvoice and the
-- stored procedures. Column types keep SQL Server's names so values read back as the model's types; emails,
-- codes, TINs and currencies compare case-insensitively (NOCASE) as on SQL Server; foreign keys are not enforced.

CREATE TABLE ApplicationManagers (
  ApplicationID INTEGER PRIMARY KEY, CompanyName nvarchar, ProjectName nvarchar, Comments nvarchar,
  CompanyTIN nvarchar COLLATE NOCASE, ProjectCode nvarchar COLLATE NOCASE, EvaluationStatus nvarchar,
  MobileNo nvarchar, FullName nvarchar, InvoiceID bigint, Station nvarchar, Currency nvarchar COLLATE NOCASE,
  StartDate datetime2, CreatedDate datetime2, Expiredate datetime2, Amount decimal(18, 2), ControlNo nvarchar,
  UpdatedDate datetime2, PaymentStatus nvarchar, CompanyEmail nvarchar COLLATE NOCASE, ReceiptNo nvarchar,
  PayedDate datetime2, GePGComment nvarchar, CertificateNo nvarchar, ServiceName nvarchar
);
CREATE TABLE Attachments (
  AttachmentID INTEGER PRIMARY KEY, AttachmentName nvarchar, AttachmentPath nvarchar,
  ProjectCode nvarchar COLLATE NOCASE, UploadedBy nvarchar COLLATE NOCASE, UploadedDate datetime2
);
CREATE TABLE COIPrices (
  Id INTEGER PRIMARY KEY, ApplicationType nvarchar, Price decimal(18, 2)
);
CREATE TABLE CompanyAmmendments (
  AmendmentID INTEGER PRIMARY KEY, CompanyTIN nvarchar COLLATE NOCASE, ProjectID bigint,
  ChangeofCompanyName bit, ProjectName nvarchar, ProjectCode nvarchar COLLATE NOCASE,
  ChangeofMajorityShare bit, ChangeOfAddress bit, ChangeOfLocation bit, ChangeofShareholders bit,
  ChangeofImplementationPeriod bit, LostCertificate bit, CancellingProject bit, ReIssueCertificate bit,
  ProcessingStatus nvarchar, CurrentlyWith nvarchar, ApprovalStatus nvarchar, CompanyName nvarchar,
  ApprovedBy nvarchar, UpdatedBy nvarchar, CommentOfficer nvarchar, CommentDIF nvarchar, CommentEXD nvarchar,
  LoadgeBy nvarchar, UpdatedDate datetime2, PaymentDate datetime2, ApprovedDate datetime2,
  CreatedDate datetime2, CertificateNo nvarchar, IssuedDate datetime2, EvaluationDate datetime2
);
CREATE TABLE CompanyAmmendmentExternals (
  AmendmentID INTEGER PRIMARY KEY, CompanyTIN nvarchar COLLATE NOCASE, AssignedStatus nvarchar,
  AssignedDate datetime2, AssignedTo nvarchar, PVVCommentOfficer nvarchar, DIFEXDComment nvarchar,
  EXDCommentDIF nvarchar, PVVCommentDIF nvarchar, PVVCommentEXD nvarchar, PVVReportingDate datetime2,
  PaymentDate datetime2, DefferedReason nvarchar, ProjectCode nvarchar COLLATE NOCASE, ProjectName nvarchar,
  ProjectID bigint, ChangeofCompanyName bit, ChangeofMajorityShare bit, ChangeOfAddress bit,
  ChangeOfLocation bit, ChangeofShareholders bit, ChangeofImplementationPeriod bit, LostCertificate bit,
  CancellingProject bit, ReIssueCertificate bit, ApprovalStatus nvarchar, Reason nvarchar,
  CompanyName nvarchar, ApprovedBy nvarchar, UpdatedBy nvarchar, CertificateNo nvarchar, LoadgeBy nvarchar,
  UpdatedDate datetime2, ApprovedDate datetime2, CreatedDate datetime2, IssuedDate datetime2
);
CREATE TABLE CompanyProfileExternals (
  CompanyTIN nvarchar COLLATE NOCASE UNIQUE, CompanyID INTEGER PRIMARY KEY, CompanyName nvarchar,
  CompanyEmail nvarchar COLLATE NOCASE, StepName nvarchar, LandMarkType nvarchar, PlotNumber nvarchar,
  HouseNo nvarchar, Area nvarchar, LandMarkDescription nvarchar, Street nvarchar, Ward nvarchar,
  ReportingStatus nvarchar, StrategicInvestor bit, Telephone nvarchar, Category nvarchar,
  PostalAddress nvarchar, BlockPlotNumber nvarchar, PhysicalAddress nvarchar,
  CompanyCode nvarchar COLLATE NOCASE, Latitude real, longitude real, CompanyMobile nvarchar,
  CompanyType nvarchar, Region nvarchar, District nvarchar, AddedBy nvarchar COLLATE NOCASE,
  OperatingStatus nvarchar, IncorpCertNo nvarchar, AreaType nvarchar, CleaningStatus nvarchar,
  IncorpCertDate datetime2, LastLoginDate datetime2, CreatedDate datetime2, UpdatedBy nvarchar
);
CREATE TABLE CompanyShareholderExternals (
  ShareholderID INTEGER PRIMARY KEY, CompanyTIN nvarchar COLLATE NOCASE, FirstName nvarchar,
  MiddleName nvarchar, LastName nvarchar, ShareStatus nvarchar, Country nvarchar, CategoryofShares nvarchar,
  TypeofShare nvarchar, SharePercent real, NIDAorPassport nvarchar, AddedBy nvarchar COLLATE NOCASE,
  UpdatedBy nvarchar, CreatedDate datetime2, UpdatedDate datetime2
);
CREATE TABLE Countries (
  CountryID INTEGER PRIMARY KEY, CountryName nvarchar, CountryValue nvarchar
);
CREATE TABLE CountryInvestments (
  CountryInvestmentID INTEGER PRIMARY KEY, ShareholderID int, CompanyTIN nvarchar COLLATE NOCASE,
  ProjectID bigint, CategoryofShares nvarchar, FirstName nvarchar, CompanyName nvarchar, ShareStatus nvarchar,
  LastName nvarchar, Country nvarchar, TypeofShare nvarchar, Region nvarchar, District nvarchar,
  ProjectName nvarchar, MajorityShare nvarchar, SharePercent float, ShareCapital float, ShareJob float,
  NIDAorPassport nvarchar, ReportingStatus nvarchar, Sector nvarchar, SubSector nvarchar,
  RegisteredDate datetime2, ApprovedDate datetime2, Activity nvarchar, AddedBy nvarchar COLLATE NOCASE,
  UpdatedBy nvarchar, ApprovedBy nvarchar, CreatedDate datetime2, UpdatedDate datetime2
);
CREATE TABLE DefferementHistories (
  DefferedD INTEGER PRIMARY KEY, ProjectCode nvarchar COLLATE NOCASE, ProjectID bigint, DIFMsg nvarchar,
  InvestorMsg nvarchar, AddedBy nvarchar COLLATE NOCASE, UpdatedBy nvarchar, CompanyName nvarchar,
  ProjectName nvarchar, ServiceName nvarchar, ApplicationID bigint, CreatedBy nvarchar, ApprovedDate datetime2,
  CreatedDate datetime2
);
CREATE TABLE Districts (
  DistrictCode nvarchar COLLATE NOCASE UNIQUE, DistrictID INTEGER PRIMARY KEY,
  RegionCode nvarchar COLLATE NOCASE, DistrictName nvarchar, RegionName nvarchar
);
CREATE TABLE ExchangeRates (
  Id INTEGER PRIMARY KEY, Currency nvarchar COLLATE NOCASE, CurrencyDesc nvarchar,
  Rate decimal(18, 2)
);
CREATE TABLE FinancingProfileExternals (
  FinancingID INTEGER PRIMARY KEY, ProjectID bigint, CompanyTIN nvarchar COLLATE NOCASE,
  ProjectCode nvarchar COLLATE NOCASE, StepName nvarchar, AddedBy nvarchar COLLATE NOCASE,
  SourceCountryLoan nvarchar, SourceCountryEquity nvarchar, TypeofApp nvarchar, FixedAsset float,
  WorkingCapital float, TotalDDI float, LocalEquity float, LocalLoan float, UpdatedBy nvarchar,
  CreatedDate datetime2, UpdatedDate datetime2, ForeignEquity float, ForeignLoan float, MTotalFDI float,
  TotalForeign float, TotalLocal float, TotalCapital float, MFixedAsset float, MWorkingCapital float,
  Jobs bigint, MInvestmentBreakDown float, TotalFDI float, MTotalDDI float, MLocalEquity float,
  MLocalLoan float, MForeignEquity float, MForeignLoan float, MTotalForeign float, MTotalLocal float,
  MTotalCapital float
);
CREATE TABLE InvestorProfileExternals (
  CompanyEmail nvarchar COLLATE NOCASE UNIQUE, NIDAOrPassport nvarchar, Nationality nvarchar,
  AlternativeEmail nvarchar COLLATE NOCASE, InvestorID INTEGER PRIMARY KEY, CompanyTIN nvarchar COLLATE NOCASE,
  FirstName nvarchar, MiddleName nvarchar, LastName nvarchar, CompanyName nvarchar, LoginPassword nvarchar,
  Mobile nvarchar, Position nvarchar, Status bit, VerificationStatus nvarchar, CreatedDate datetime2,
  UpdatedDate datetime2
);
CREATE TABLE ProjectProfiles (
  ProjectID INTEGER PRIMARY KEY, ProjectCode nvarchar COLLATE NOCASE, ProjectName nvarchar,
  CompanyTIN nvarchar COLLATE NOCASE, RegionName nvarchar, WardName nvarchar, AreaType nvarchar,
  Unsurveyedaddress nvarchar, HouseNo nvarchar, Road nvarchar, LoanConditions nvarchar, Location nvarchar,
  CompanyName nvarchar, ZonalName nvarchar, DistrictName nvarchar, ExpansionNo nvarchar, OriginalCOI nvarchar,
  SerialNumber nvarchar, TotalCapital float, Jobs bigint, MenLocal bigint, TotalEmploymentLocal bigint,
  TotalEmploymentForeign bigint, WomenLocal bigint, MenForeign bigint, WomenForeign bigint,
  ApprovedDate datetime2, LastExpansionDate datetime2, PaymentDate datetime2, LodgedDate datetime2,
  TypeofApplication nvarchar, Email nvarchar COLLATE NOCASE, latitude real, longitude real,
  ProcessingStatus nvarchar, CurrentlyWith nvarchar, ApprovedStatus nvarchar, ApprovedBy nvarchar,
  Telephone nvarchar, Address nvarchar, Mobile nvarchar, SectorIcon nvarchar, BlockNumber nvarchar,
  PlotNumber nvarchar, PhysicalAddress nvarchar, SubSector nvarchar, Street nvarchar,
  ProductionCapacity nvarchar, Sector nvarchar, ContactPerson nvarchar, Position nvarchar,
  AmendmentSection nvarchar, MajorityShare nvarchar, StrategicInvestor nvarchar, CleaningStatus nvarchar,
  PrintingStatus nvarchar, PrintingStatusAmendment nvarchar, PrintedDate datetime2,
  PrintedDateAmendment datetime2, AmendmentStatus nvarchar, Conditions nvarchar, PrintedBy nvarchar,
  PrintedByAmendment nvarchar, ReportingStatus nvarchar, PostalAddress nvarchar, UpdatedDate datetime2,
  OperativeDate datetime2, UpdatedBy nvarchar, VerifiedBy nvarchar, VerifiedDate datetime2,
  CleaningComment nvarchar, ReportingComent nvarchar, LandMarkType nvarchar, Area nvarchar,
  LandMarkDescription nvarchar, ReportingApprovedBy nvarchar, Activity nvarchar, LodgedBy nvarchar,
  ImplementationStartDate datetime2, ImplementationEndDate datetime2, CertificateOfIncentiveNo nvarchar,
  FileNo nvarchar
);
CREATE TABLE ProjectProfileExternals (
  ProjectID INTEGER PRIMARY KEY, ProjectCode nvarchar COLLATE NOCASE, ProjectName nvarchar,
  CompanyTIN nvarchar COLLATE NOCASE, MainActivity nvarchar, ProductionCapacity nvarchar, CompanyName nvarchar,
  ContactEmail nvarchar COLLATE NOCASE, StepName nvarchar, ServiceName nvarchar, LandMarkType nvarchar,
  PlotNumber nvarchar, HouseNo nvarchar, Area nvarchar, LandMarkDescription nvarchar, Ward nvarchar,
  Street nvarchar, Sector nvarchar, SubSector nvarchar, UnitMeasure nvarchar, TypeofOwnership nvarchar,
  MenForeign bigint, WomenForeign bigint, MenLocal bigint, WomenLocal bigint, Telephone nvarchar,
  PostalAddress nvarchar, BlockPlotNumber nvarchar, ContactMobile nvarchar, CompanyType nvarchar,
  Region nvarchar, District nvarchar, AddedBy nvarchar COLLATE NOCASE, TICCertificateNo nvarchar,
  OriginalCOI nvarchar, IssuedDate nvarchar, ContactPerson nvarchar, Title nvarchar, Mobile nvarchar,
  Email nvarchar COLLATE NOCASE, AreaType nvarchar, ApprovalStatus nvarchar, PaymentDate datetime2,
  EvaluationStatus nvarchar, LastUpdateDate datetime2, CreatedDate datetime2, UpdatedBy nvarchar
);
CREATE TABLE Regions (
  RegionCode nvarchar COLLATE NOCASE UNIQUE, RegionID INTEGER PRIMARY KEY, RegionName nvarchar
);
CREATE TABLE Sectors (
  SectorID INTEGER PRIMARY KEY, SectorName nvarchar
);
CREATE TABLE tblService (
  ServiID INTEGER PRIMARY KEY, ServiceName nvarchar, Status nvarchar, Fee decimal(18, 2),
  GFSCode nvarchar COLLATE NOCASE, Currency nvarchar COLLATE NOCASE
);
CREATE TABLE StepsManagements (
  StepID INTEGER PRIMARY KEY, CompanyName nvarchar, CompanyTIN nvarchar COLLATE NOCASE,
  ProjectCode nvarchar COLLATE NOCASE, CompanyEmail nvarchar COLLATE NOCASE, ApplicationType nvarchar,
  StepNo nvarchar, CreatedDate datetime2, UpdatedDate datetime2, SubmittedStatus nvarchar,
  EvaluationStatus nvarchar
);
CREATE TABLE SubSectors (
  SubSectorID INTEGER PRIMARY KEY, SubSectorName nvarchar, SectorName nvarchar
);
CREATE TABLE Wards (
  WardID INTEGER PRIMARY KEY, DistrictCode nvarchar COLLATE NOCASE, WardName nvarchar, DistrictName nvarchar
);
CREATE TABLE tblInvoice (
  InvoiceID INTEGER PRIMARY KEY, FullName nvarchar, PhoneNo nvarchar, GFSCode nvarchar COLLATE NOCASE,
  BillItemRefNo nvarchar, SubServiceName nvarchar, Amount decimal(18, 2), Currency nvarchar COLLATE NOCASE,
  FrontUserId bigint, ApplicationID bigint, StartDate datetime2, Expiredate datetime2, ServiceTypeID bigint,
  ApplicationCode nvarchar COLLATE NOCASE, TIN_No nvarchar COLLATE NOCASE, PaymentStatus bit, ControlNo nvarchar
);

-- Stored procedures, as the stand-in runs them: insert puts the parameters into tablename and returns its
-- INTEGER PRIMARY KEY (the identity) named after it; update sets every parameter but keycolumn where
-- keycolumn = @keycolumn; delete deletes where keycolumn = @keycolumn. Names as OSSDBContext maps them.
CREATE TABLE __procedures (name nvarchar PRIMARY KEY COLLATE NOCASE, tablename nvarchar, kind nvarchar, keycolumn nvarchar);
INSERT INTO __procedures VALUES
  ('Add_Sector', 'Sectors', 'insert', 'SectorID'),
  ('Update_Sector', 'Sectors', 'update', 'SectorID'),
  ('Sector_Delete', 'Sectors', 'delete', 'SectorID'),
  ('Add_District', 'Districts', 'insert', 'DistrictCode'),
  ('Update_District', 'Districts', 'update', 'DistrictCode'),
  ('District_Delete', 'Districts', 'delete', 'DistrictCode'),
  ('Add_ProjectProfile', 'ProjectProfiles', 'insert', 'ProjectID'),
  ('Update_ProjectProfile', 'ProjectProfiles', 'update', 'ProjectID'),
  ('ProjectProfile_Delete', 'ProjectProfiles', 'delete', 'ProjectID'),
  ('Add_StepsManagement', 'StepsManagements', 'insert', 'StepID'),
  ('Update_StepsManagement', 'StepsManagements', 'update', 'StepID'),
  ('StepsManagement_Delete', 'StepsManagements', 'delete', 'StepID'),
  ('Add_Region', 'Regions', 'insert', 'RegionCode'),
  ('Update_Region', 'Regions', 'update', 'RegionCode'),
  ('Region_Delete', 'Regions', 'delete', 'RegionCode'),
  ('Add_CompanyProfileExternal', 'CompanyProfileExternals', 'insert', 'CompanyTIN'),
  ('Update_CompanyProfileExternal', 'CompanyProfileExternals', 'update', 'CompanyTIN'),
  ('CompanyProfileExternal_Delete', 'CompanyProfileExternals', 'delete', 'CompanyTIN'),
  ('Add_InvestorProfileExternal', 'InvestorProfileExternals', 'insert', 'CompanyEmail'),
  ('Update_InvestorProfilexternal', 'InvestorProfileExternals', 'update', 'CompanyEmail'),
  ('InvestorProfileExternal_Delete', 'InvestorProfileExternals', 'delete', 'CompanyEmail'),
  ('Add_CompanyShareholder', 'CompanyShareholderExternals', 'insert', 'ShareholderID'),
  ('Update_CompanyShareholder', 'CompanyShareholderExternals', 'update', 'ShareholderID'),
  ('CompanyShareholderExternal_Delete', 'CompanyShareholderExternals', 'delete', 'ShareholderID'),
  ('Add_ProjectProfileExternal', 'ProjectProfileExternals', 'insert', 'ProjectID'),
  ('Update_ProjectProfileExternal', 'ProjectProfileExternals', 'update', 'ProjectID'),
  ('ProjectProfileExternal_Delete', 'ProjectProfileExternals', 'delete', 'ProjectID'),
  ('Add_Application', 'ApplicationManagers', 'insert', 'ApplicationID'),
  ('Update_Application', 'ApplicationManagers', 'update', 'ApplicationID'),
  ('ApplicationManager_Delete', 'ApplicationManagers', 'delete', 'ApplicationID'),
  ('Add_FinancialExternal', 'FinancingProfileExternals', 'insert', 'FinancingID'),
  ('Update_FinancialExternal', 'FinancingProfileExternals', 'update', 'FinancingID'),
  ('FinancingProfileExternal_Delete', 'FinancingProfileExternals', 'delete', 'FinancingID'),
  ('Add_Attachments', 'Attachments', 'insert', 'AttachmentID'),
  ('Update_Attachments', 'Attachments', 'update', 'AttachmentID'),
  ('Attachments_Delete', 'Attachments', 'delete', 'AttachmentID'),
  ('Add_CompanyAmmendmentExternal', 'CompanyAmmendmentExternals', 'insert', 'AmendmentID'),
  ('Update_CompanyAmmendmentExternal', 'CompanyAmmendmentExternals', 'update', 'AmendmentID'),
  ('CompanyAmmendmentExternal_Delete', 'CompanyAmmendmentExternals', 'delete', 'AmendmentID'),
  ('Add_DefferementHistory', 'DefferementHistories', 'insert', 'DefferedD'),
  ('Update_DefferementHistory', 'DefferementHistories', 'update', 'DefferedD'),
  ('DefferementHistory_Delete', 'DefferementHistories', 'delete', 'DefferedD'),
  ('Add_CompanyAmmendment', 'CompanyAmmendments', 'insert', 'AmendmentID'),
  ('Update_CompanyAmmendment', 'CompanyAmmendments', 'update', 'AmendmentID'),
  ('CompanyAmmendment_Delete', 'CompanyAmmendments', 'delete', 'AmendmentID');

-- The rest of Add_Application's body: it also raises the application's invoice in tblInvoice (NewCOI/ProceControlNumber
-- bills the project's latest invoice) and stores its number on the application. Run on the row the procedure inserts.
CREATE TRIGGER Add_Application_Invoice AFTER INSERT ON ApplicationManagers
BEGIN
  INSERT INTO tblInvoice (FullName, PhoneNo, GFSCode, BillItemRefNo, SubServiceName, Amount, Currency, ApplicationID, StartDate, Expiredate,
    ApplicationCode, TIN_No, PaymentStatus)
  VALUES (NEW.CompanyName, NEW.MobileNo, (SELECT GFSCode FROM tblService WHERE ServiceName = NEW.ServiceName),
    'BILL-' || strftime('%Y%m%d%H%M%S', 'now', 'localtime') || '-' || NEW.ProjectCode, NEW.ServiceName, NEW.Amount, NEW.Currency,
    NEW.ApplicationID, strftime('%Y-%m-%d %H:%M:%f', 'now', 'localtime'), strftime('%Y-%m-%d %H:%M:%f', 'now', 'localtime', '+30 days'),
    NEW.ProjectCode, NEW.CompanyTIN, 0);
  UPDATE ApplicationManagers SET InvoiceID = last_insert_rowid() WHERE ApplicationID = NEW.ApplicationID;
END;
