-- SchoolAccounting database schema.
-- Runs on SQL Server and, through the T-SQL mapping of the stand-in, on SQLite.
-- Conventions taken from the code (DBAccess/SQLDB): ids are app-assigned (max+1, no IDENTITY),
-- flags are integers written 1/0 and read as the text "1", dates are yyyymmdd numbers,
-- amounts are whole Rials (decimal(18,0) so that zero reads back as "0", or bigint where the
-- code writes AddLong and reads a long). Table names are matched without regard to case, so each
-- table is declared once, in the casing most callers use.

-- ============================================================================================
-- Settings, events log, help (frmSetting.cs, EventsLogManager.cs,
-- commonFunction.cs, frmHelp.cs, Common.cs DatabaseFileManager)
-- ============================================================================================

-- Single row, read by frmSetting.LoadSetting and updated without WHERE by frmSetting.SaveSetting
-- and commonFunction.setVersion. CreditorsParentAccountId is a setting row of the basic-tables file
-- (CreateFileManager.cs). IsSingle is the column probed by DatabaseFileManager.IsSingleDatabase.
CREATE TABLE [Setting] (
    [SandooghAccountId] bigint NULL,
    [TakhfifAccountId] bigint NULL,
    [AsnadDayaftaniAccountId] bigint NULL,
    [BedehkaranAccountId] bigint NULL,
    [DebtorsParentAccountId] bigint NULL,
    [CreditorsParentAccountId] bigint NULL,
    [BestankaranAccountId] bigint NULL,
    [ProductSallDefaultBankAccountId] bigint NULL,
    [DaramadShahrieAccountId] bigint NULL,
    [InsuranceAccountId] bigint NULL,
    [InsurancePardakhtaniAccountId] bigint NULL,
    [HoghoghAccountId] bigint NULL,
    [TankhahAccountId] bigint NULL,
    [MasrafiAccountId] bigint NULL,
    [GhayreMasrafiAccountId] bigint NULL,
    [Pre_year_remainAccountId] bigint NULL,
    [DaramadForooshAccountId] bigint NULL,
    [DaramadServiceAccountId] bigint NULL,
    [MaliatAccountId] bigint NULL,
    [MaliatPardakhtaniAccountId] bigint NULL,
    [BankTamarkozDaramadAccountId] bigint NULL,
    [KhazaneTamarkozDaramadAccountId] bigint NULL,
    [RepositoryExistanceAccountId] bigint NULL,
    [ProductsAccountId] bigint NULL,
    [HesabhayeDaryaftaniAccountId] bigint NULL,
    [MaxTankhahAmount] decimal(18,0) NULL,
    [MaxChequeAmount] decimal(18,0) NULL,
    [CalculateSubsid] int NULL,
    [MaxDaysToSendData] int NULL,
    [MaxMaliatAmount] bigint NULL,
    [version] int NULL,
    [IsSingle] int NULL
);

CREATE TABLE [EventsLog] (
    [ID] bigint NOT NULL,
    [issueDate] bigint NULL,
    [issueTime] bigint NULL,
    [operation] int NULL,
    [pkId] bigint NULL,
    [Code] bigint NULL,
    [tableName] nvarchar(50) NULL,
    [title] nvarchar(255) NULL,
    [username] nvarchar(50) NULL,
    PRIMARY KEY ([ID])
);

CREATE TABLE [helpTitles] (
    [formName] nvarchar(100) NULL,
    [parentName] nvarchar(100) NULL,
    [title] nvarchar(255) NULL,
    [priority] int NULL
);

CREATE TABLE [helpFormForward] (
    [subform] nvarchar(100) NULL,
    [formName] nvarchar(100) NULL
);

-- ============================================================================================
-- Backup table list (full backup/restore, internet docs restore: BackupManager.cs)
-- ============================================================================================

CREATE TABLE [BackupTables] (
    [tableName] nvarchar(50) NOT NULL,
    [rowOrder] int NULL,
    [pk1] nvarchar(50) NULL,
    [pk2] nvarchar(50) NULL,
    [pk3] nvarchar(50) NULL,
    [pk4] nvarchar(50) NULL,
    [mustBeSend] int NULL,
    [sendCondition] nvarchar(1000) NULL,
    [deleteState] int NULL,
    [isDependedWithFiscalYear] int NULL,
    [colName1] nvarchar(50) NULL,
    [colName2] nvarchar(50) NULL,
    [tableName1] nvarchar(50) NULL,
    [tableName2] nvarchar(50) NULL,
    [tableColName1] nvarchar(50) NULL,
    [tableColName2] nvarchar(50) NULL,
    PRIMARY KEY ([tableName])
);

-- ============================================================================================
-- School and fiscal years (frmGetOrgCertificate.cs, frmGetBasicTables.cs,
-- FiscalYears.cs, Common.cs FillSchools, frmEmployeeInsurance.cs, frmRecieveProperties.cs)
-- ============================================================================================

CREATE TABLE [Org] (
    [ID] bigint NOT NULL,
    [RegionID] int NULL,
    [Name] nvarchar(100) NULL,
    [Gender] int NULL,
    [LevelID] int NULL,
    [SchoolTypeID] int NULL,
    [Manager] nvarchar(100) NULL,
    [ManagerId] bigint NULL,
    [SecurityCode] bigint NULL,
    [IsMojtama] int NULL,
    [Title] nvarchar(100) NULL,
    [KargahId] nvarchar(50) NULL,
    [Address] nvarchar(255) NULL,
    [Karfarma] nvarchar(100) NULL,
    PRIMARY KEY ([ID])
);

CREATE TABLE [MojtamaSchools] (
    [ID] bigint NOT NULL,
    [SchoolName] nvarchar(100) NULL,
    PRIMARY KEY ([ID])
);

CREATE TABLE [FiscalYear] (
    [ID] int NOT NULL,
    [Title] nvarchar(100) NULL,
    [StartDate] bigint NULL,
    [EndDate] bigint NULL,
    PRIMARY KEY ([ID])
);

CREATE TABLE [OrgFiscalYear] (
    [orgId] bigint NOT NULL,
    [fiscalYearId] int NOT NULL,
    [isClosed] int NULL,
    [is_updating_done] int NULL,
    [debtorSum] decimal(18,0) NULL,
    [creditorSum] decimal(18,0) NULL,
    [DebtorRemainder] decimal(18,0) NULL,
    [CreditorRemainder] decimal(18,0) NULL,
    PRIMARY KEY ([orgId], [fiscalYearId])
);

CREATE TABLE [balances] (
    [orgId] bigint NULL,
    [fiscalYearId] int NULL,
    [debtorSum] decimal(18,0) NULL,
    [creditorSum] decimal(18,0) NULL,
    [DebtorRemainder] decimal(18,0) NULL,
    [CreditorRemainder] decimal(18,0) NULL
);

CREATE TABLE [Signer] (
    [ID] bigint NOT NULL,
    [orgId] bigint NULL,
    [StartDate] bigint NULL,
    [Name1] nvarchar(100) NULL,
    [Post1] nvarchar(100) NULL,
    [Name2] nvarchar(100) NULL,
    [Post2] nvarchar(100) NULL,
    [Name3] nvarchar(100) NULL,
    [Post3] nvarchar(100) NULL,
    [Name4] nvarchar(100) NULL,
    [Post4] nvarchar(100) NULL,
    [Name5] nvarchar(100) NULL,
    [Post5] nvarchar(100) NULL,
    PRIMARY KEY ([ID])
);

-- ============================================================================================
-- Chart of accounts (Accounts.cs, DocRowSourceManager.cs,
-- frmSetAccountSource.cs, ChequeBooks.cs, CreateFileManager.cs, frmStudents.cs, frmEmployees.cs)
-- ============================================================================================

CREATE TABLE [Account] (
    [ID] bigint NOT NULL,
    [parentId] bigint NULL,
    [orgId] bigint NULL,
    [Code] bigint NULL,
    [title] nvarchar(255) NULL,
    [maxDebtor] decimal(18,0) NULL DEFAULT 0,
    [maxCreditor] decimal(18,0) NULL DEFAULT 0,
    [IsInBalance] int NULL,
    [isBankAccount] int NULL,
    [isActive] int NULL,
    [AccountBase] int NULL DEFAULT 0,
    [AccountType] int NULL DEFAULT 0,
    [IsCost] int NULL,
    [IsRevenue] int NULL,
    [IsRecieve] int NULL,
    [IsPermanent] int NULL,
    [IsSubsidy] int NULL,
    [CreateMiddleForMojtama] int NULL,
    [HasMaliat] int NULL,
    [Properties] bigint NULL DEFAULT 0,
    PRIMARY KEY ([ID])
);

CREATE TABLE [BankAccount] (
    [AccountId] bigint NOT NULL,
    [bankName] nvarchar(100) NULL,
    [bankBranchName] nvarchar(100) NULL,
    [bankAccountNo] nvarchar(50) NULL,
    PRIMARY KEY ([AccountId])
);

CREATE TABLE [Scale] (
    [ID] bigint NOT NULL,
    [Title] nvarchar(100) NULL,
    PRIMARY KEY ([ID])
);

CREATE TABLE [Subsidy] (
    [AccountID] bigint NOT NULL,
    [ScaleID] bigint NULL,
    [Percent] float NULL,
    PRIMARY KEY ([AccountID])
);

CREATE TABLE [AccountSource] (
    [AccountID] bigint NOT NULL,
    [SourceAccountID] bigint NOT NULL,
    PRIMARY KEY ([AccountID], [SourceAccountID])
);

CREATE TABLE [autoAccountSetting] (
    [orgId] bigint NULL,
    [accountId] bigint NULL,
    [itemCode] nvarchar(50) NULL,
    [itemTitle] nvarchar(255) NULL,
    [detailRowTitle] nvarchar(100) NULL,
    [isPayment] int NULL,
    [rowOrder] int NULL
);

CREATE TABLE [ChequeBooks] (
    [ID] bigint NOT NULL,
    [AccountID] bigint NULL,
    [Title] nvarchar(100) NULL,
    [StartSerialNo] bigint NULL,
    [EndSerialNo] bigint NULL,
    [IsActive] int NULL,
    PRIMARY KEY ([ID])
);

CREATE TABLE [ebtalcheques] (
    [orgId] bigint NULL,
    [serialNo] bigint NULL
);

-- ============================================================================================
-- Vouchers and their rows (frmSearchDoc.cs, CheckErrors.cs,
-- rptMedium.cs, rptSessions.cs, rptChequeCertificate.cs, BackupManager.cs, SallManager.cs,
-- DocsWorker.cs, Common.cs DeleteSchool)
-- ============================================================================================

CREATE TABLE [docs] (
    [docId] bigint NOT NULL,
    [docNo] int NULL,
    [orgId] bigint NULL,
    [fiscalYearId] int NULL,
    [issueDate] bigint NULL,
    [title] nvarchar(255) NULL,
    [debtorSum] decimal(18,0) NULL,
    [creditorSum] decimal(18,0) NULL,
    [SendState] int NULL,
    [DocType] nvarchar(50) NULL,
    PRIMARY KEY ([docId])
);

CREATE TABLE [docRows] (
    [docRowId] bigint NOT NULL,
    [docId] bigint NULL,
    [accountId] bigint NULL,
    [debtor] decimal(18,0) NULL,
    [creditor] decimal(18,0) NULL,
    [rowOrder] int NULL,
    [IsCheque] int NULL,
    PRIMARY KEY ([docRowId])
);

-- Working copy of voucher rows read by the medium ledger report (rptMedium.cs).
CREATE TABLE [docRowsTemp] (
    [docId] bigint NULL,
    [accountId] bigint NULL,
    [debtor] decimal(18,0) NULL,
    [creditor] decimal(18,0) NULL,
    [rowOrder] int NULL
);

CREATE TABLE [DocRowDetails] (
    [docRowId] bigint NULL,
    [amount] decimal(18,0) NULL
);

CREATE TABLE [DocRowPayments] (
    [docRowId] bigint NULL,
    [chequeId] bigint NULL,
    [fishNo] nvarchar(50) NULL
);

CREATE TABLE [DocRowSources] (
    [docRowId] bigint NULL,
    [AccountId] bigint NULL,
    [amount] decimal(18,0) NULL
);

CREATE TABLE [DocRowSubsidy] (
    [docRowId] bigint NULL
);

CREATE TABLE [docAttachments] (
    [docId] bigint NULL
);

-- issueDate, CertificateLetterNo and CertificateLetterDate are printed by rptChequeCertificate.cs
-- from the ChequeClass row.
CREATE TABLE [Cheques] (
    [chequeId] bigint NOT NULL,
    [orgId] bigint NULL,
    [docId] bigint NULL,
    [chequeBookID] bigint NULL,
    [serialNo] bigint NULL,
    [amount] decimal(18,0) NULL,
    [issueDate] bigint NULL,
    [sessionId] bigint NULL,
    [CertificateLetterNo] nvarchar(50) NULL,
    [CertificateLetterDate] bigint NULL,
    PRIMARY KEY ([chequeId])
);

-- Sessions: startTime/endTime/sessionDay are read with GetString and printed as they are.
CREATE TABLE [Sessions] (
    [sessionId] bigint NOT NULL,
    [orgId] bigint NULL,
    [fiscalYearId] int NULL,
    [sessionNo] int NULL,
    [sessionDate] bigint NULL,
    [sessionDay] nvarchar(20) NULL,
    [startTime] nvarchar(10) NULL,
    [endTime] nvarchar(10) NULL,
    [comment] nvarchar(4000) NULL,
    PRIMARY KEY ([sessionId])
);

CREATE TABLE [sessionDecisions] (
    [sessionId] bigint NULL,
    [title] nvarchar(4000) NULL
);

-- Sales, treasury deposits and withdrawals (SallManager.cs, BackupManager.cs RepairDataSetContent)
CREATE TABLE [Salles] (
    [ID] bigint NOT NULL,
    [ClientID] bigint NULL,
    [docId] bigint NULL,
    [sallNo] bigint NULL,
    [sallDate] bigint NULL,
    [IsFinalized] int NULL,
    PRIMARY KEY ([ID])
);

CREATE TABLE [SalleRows] (
    [sallId] bigint NULL,
    [productId] bigint NULL,
    [amount] float NULL,
    [price] decimal(18,0) NULL
);

CREATE TABLE [SalleRecieves] (
    [ID] bigint NOT NULL,
    [sallId] bigint NULL,
    [docId] bigint NULL,
    [amount] decimal(18,0) NULL,
    [FishNo] nvarchar(50) NULL,
    [isFinalize] int NULL,
    [isRecieved] int NULL,
    [RecieveDate] bigint NULL,
    [RecieveType] int NULL,
    PRIMARY KEY ([ID])
);

CREATE TABLE [SalleRecievesDone] (
    [ID] bigint NOT NULL,
    [sallId] bigint NULL,
    [docId] bigint NULL,
    [amount] decimal(18,0) NULL,
    [FishNo] nvarchar(50) NULL,
    [RecieveDate] bigint NULL,
    PRIMARY KEY ([ID])
);

CREATE TABLE [Products] (
    [docId] bigint NULL
);

CREATE TABLE [saranes] (
    [docId] bigint NULL,
    [orgId] bigint NULL
);

-- The amount of a deposit is docs.debtorSum (SallManager.getVarizBeKhazanes), so no amount column.
CREATE TABLE [VarizBeKhazane] (
    [ID] bigint NOT NULL,
    [IssueDate] bigint NULL,
    [chequeId] bigint NULL,
    [docId] bigint NULL,
    [FishNo] nvarchar(50) NULL,
    PRIMARY KEY ([ID])
);

CREATE TABLE [DaryaftAzKhazane] (
    [ID] bigint NOT NULL,
    [IssueDate] bigint NULL,
    [docId] bigint NULL,
    [FishNo] nvarchar(50) NULL,
    [amount] decimal(18,0) NULL,
    PRIMARY KEY ([ID])
);

-- ============================================================================================
-- Assets received from the portal (frmRecieveProperties.cs, FrmOtherPropertyEdit.cs,
-- Common.cs CF lookups and GetProperty)
-- ============================================================================================

CREATE TABLE [Propertys] (
    [ID] bigint NOT NULL,
    [PropertyTypeId] bigint NULL,
    [LableNumber] bigint NULL,
    [TakingTypeId] int NULL,
    [TakingDate] bigint NULL,
    [BuyPrice] decimal(18,0) NULL,
    [IsMasrafi] int NULL,
    [AnalyzePrice] bigint NULL,
    [Amount] float NULL,
    [OtherDescribtion] nvarchar(4000) NULL,
    [Comment] nvarchar(4000) NULL,
    [StateId] int NULL,
    [SchoolId] bigint NULL,
    [PersonId] bigint NULL,
    [field1] nvarchar(255) NULL,
    [field1_2] nvarchar(255) NULL,
    [field2] nvarchar(255) NULL,
    [field3] nvarchar(255) NULL,
    [field4] nvarchar(255) NULL,
    [field5] nvarchar(255) NULL,
    [field5_2] nvarchar(255) NULL,
    [field6] nvarchar(255) NULL,
    [field7] nvarchar(255) NULL,
    [field8] nvarchar(255) NULL,
    [SendState] int NULL,
    [SallPrice] bigint NULL,
    [IsInputProperty] int NULL,
    PRIMARY KEY ([ID])
);

CREATE TABLE [PropertyTransmiterInfo] (
    [PropertyId] bigint NULL,
    [TransmiterId] bigint NULL,
    [LetterDate] bigint NULL,
    [LetterNo] nvarchar(50) NULL,
    [ReturnDate] bigint NULL,
    [LabelNumber] bigint NULL
);

CREATE TABLE [PropertyTypes] (
    [ID] bigint NOT NULL,
    [Title] nvarchar(255) NULL,
    [ScaleId] bigint NULL,
    PRIMARY KEY ([ID])
);

CREATE TABLE [Rooms] (
    [ID] bigint NOT NULL,
    [Title] nvarchar(100) NULL,
    [orgId] bigint NULL,
    PRIMARY KEY ([ID])
);

CREATE TABLE [RoomPropertys] (
    [RoomId] bigint NULL
);

CREATE TABLE [estates] (
    [ID] bigint NOT NULL,
    [title] nvarchar(255) NULL,
    [address] nvarchar(255) NULL,
    [estateFunctionalTypeId] bigint NULL,
    [estateLicenceTypeId] bigint NULL,
    [estatePositionId] bigint NULL,
    [estateLordTypeId] bigint NULL,
    [estateLicenceStateId] bigint NULL,
    [bakhshSabti] nvarchar(50) NULL,
    [bakshAsli] nvarchar(50) NULL,
    [bakhshFari] nvarchar(50) NULL,
    [archivePosition] nvarchar(255) NULL,
    [lordDate] bigint NULL,
    [bulidDate] bigint NULL,
    [arenaArea] bigint NULL,
    [ayanArea] bigint NULL,
    [lordName] nvarchar(100) NULL,
    [SchoolId] bigint NULL,
    PRIMARY KEY ([ID])
);

CREATE TABLE [electricityGrants] (
    [ID] bigint NOT NULL,
    [commonNumber] nvarchar(50) NULL,
    [tariffTypeId] bigint NULL,
    [pelaksabti] nvarchar(100) NULL,
    [bodyNumber] nvarchar(50) NULL,
    [fazAmper] nvarchar(50) NULL,
    [takingDate] bigint NULL,
    [price] bigint NULL,
    [comment] nvarchar(4000) NULL,
    [SchoolId] bigint NULL,
    PRIMARY KEY ([ID])
);

CREATE TABLE [gasGrants] (
    [ID] bigint NOT NULL,
    [commonNumber] nvarchar(50) NULL,
    [tariffTypeId] bigint NULL,
    [unitsNo] bigint NULL,
    [pelaksabti] nvarchar(100) NULL,
    [bodyNumber] nvarchar(50) NULL,
    [capacity] nvarchar(50) NULL,
    [takingDate] bigint NULL,
    [price] bigint NULL,
    [comment] nvarchar(4000) NULL,
    [SchoolId] bigint NULL,
    PRIMARY KEY ([ID])
);

CREATE TABLE [waterGrants] (
    [ID] bigint NOT NULL,
    [commonNumber] nvarchar(50) NULL,
    [tariffTypeId] bigint NULL,
    [unitsNo] bigint NULL,
    [pelaksabti] nvarchar(100) NULL,
    [pipeSizeId] bigint NULL,
    [branchNo] bigint NULL,
    [takingDate] bigint NULL,
    [price] bigint NULL,
    [comment] nvarchar(4000) NULL,
    [SchoolId] bigint NULL,
    PRIMARY KEY ([ID])
);

CREATE TABLE [phoneGrants] (
    [ID] bigint NOT NULL,
    [phoneNo] nvarchar(50) NULL,
    [preCode] nvarchar(20) NULL,
    [pelaksabti] nvarchar(100) NULL,
    [takingDate] bigint NULL,
    [price] bigint NULL,
    [comment] nvarchar(4000) NULL,
    [SchoolId] bigint NULL,
    PRIMARY KEY ([ID])
);

CREATE TABLE [mobileGrants] (
    [ID] bigint NOT NULL,
    [phoneNo] nvarchar(50) NULL,
    [takingDate] bigint NULL,
    [price] bigint NULL,
    [comment] nvarchar(4000) NULL,
    [SchoolId] bigint NULL,
    PRIMARY KEY ([ID])
);

-- Lookup lists for the asset editor combos (Common.cs CF.Get*SearchSetting).
CREATE TABLE [EstateFunctionalTypes] (
    [ID] bigint NOT NULL,
    [Title] nvarchar(100) NULL,
    PRIMARY KEY ([ID])
);

CREATE TABLE [EstateLicenceStates] (
    [ID] bigint NOT NULL,
    [Title] nvarchar(100) NULL,
    PRIMARY KEY ([ID])
);

CREATE TABLE [EstateLicenceTypes] (
    [ID] bigint NOT NULL,
    [Title] nvarchar(100) NULL,
    PRIMARY KEY ([ID])
);

CREATE TABLE [EstateLordTypes] (
    [ID] bigint NOT NULL,
    [Title] nvarchar(100) NULL,
    PRIMARY KEY ([ID])
);

CREATE TABLE [EstatePositions] (
    [ID] bigint NOT NULL,
    [Title] nvarchar(100) NULL,
    PRIMARY KEY ([ID])
);

CREATE TABLE [PipeSizes] (
    [ID] bigint NOT NULL,
    [Title] nvarchar(100) NULL,
    PRIMARY KEY ([ID])
);

CREATE TABLE [TariffTypes] (
    [ID] bigint NOT NULL,
    [Title] nvarchar(100) NULL,
    PRIMARY KEY ([ID])
);

-- Field list of the asset editor, one row per input, selected by [table] (FrmOtherPropertyEdit.cs).
CREATE TABLE [TableFieldsSetting] (
    [table] nvarchar(50) NOT NULL,
    [Name] nvarchar(50) NOT NULL,
    [title] nvarchar(100) NULL,
    [Control] nvarchar(20) NULL,
    [Type] nvarchar(20) NULL,
    [otherTableName] nvarchar(50) NULL,
    [isManditory] int NULL,
    [isNumeric] int NULL,
    [rowOrder] int NULL,
    PRIMARY KEY ([table], [Name])
);

-- ============================================================================================
-- Students as the accounting part names them (Common.cs GetStudentSearchSetting, DeleteSchool). Their
-- studentFiscalYears is the same table as StudentFiscalYears below (names ignore case).
-- ============================================================================================

CREATE TABLE [students] (
    [studentId] bigint NOT NULL,
    [studentNo] nvarchar(50) NULL,
    [FirstName] nvarchar(100) NULL,
    [LastName] nvarchar(100) NULL,
    [orgId] bigint NULL,
    PRIMARY KEY ([studentId])
);

-- ============================================================================================
-- Students, tuition, rebates, payments, cheques (CF.cs, frmStudents.cs,
-- frmLevelShahrie.cs, DocsWorker.cs, frmStudentGroupSetting.cs, frmDebtorStudents.cs,
-- frmSelectStudents.cs, frmStudentChequesReturnBack.cs, frmSendStudentsBillToWeb.cs)
-- ============================================================================================

CREATE TABLE [Student] (
    [ID] bigint NOT NULL,
    [FirstName] nvarchar(100) NULL,
    [LastName] nvarchar(100) NULL,
    [Father] nvarchar(100) NULL,
    [Phone] nvarchar(50) NULL,
    [Mobile] nvarchar(50) NULL,
    [Address] nvarchar(255) NULL,
    [DebtorAccountId] bigint NULL,
    [CreditorAccountId] bigint NULL,
    [IsActive] int NULL,
    PRIMARY KEY ([ID])
);

CREATE TABLE [StudentFiscalYears] (
    [StudentId] bigint NOT NULL,
    [FiscalYearId] int NOT NULL,
    [LevelId] bigint NULL,
    [Degree] int NULL,
    [FieldId] bigint NULL,
    [IsInTerm1] int NULL,
    [IsInTerm2] int NULL,
    [IsInTerm3] int NULL,
    [ShahrieForLevel] bigint NULL,
    [ShahrieForFieldUnits] bigint NULL,
    [ShahrieForTerm1] bigint NULL,
    [ShahrieForTerm2] bigint NULL,
    [ShahrieForTerm3] bigint NULL,
    [HiddenAmount] bigint NULL,
    PRIMARY KEY ([StudentId], [FiscalYearId])
);

CREATE TABLE [Level] (
    [ID] bigint NOT NULL,
    [Name] nvarchar(100) NULL,
    PRIMARY KEY ([ID])
);

CREATE TABLE [StudentFields] (
    [ID] bigint NOT NULL,
    [Title] nvarchar(100) NULL,
    PRIMARY KEY ([ID])
);

CREATE TABLE [StudentGroups] (
    [ID] bigint NOT NULL,
    [Title] nvarchar(100) NULL,
    PRIMARY KEY ([ID])
);

CREATE TABLE [LevelShahrie] (
    [LevelId] bigint NOT NULL,
    [Degree] int NOT NULL,
    [FiscalYearId] int NOT NULL,
    [Amount] bigint NULL,
    PRIMARY KEY ([LevelId], [Degree], [FiscalYearId])
);

CREATE TABLE [StudentCourses] (
    [StudentId] bigint NULL,
    [CourseTypeId] bigint NULL,
    [FiscalYearId] int NULL,
    [Term1UnitsCount] int NULL,
    [Term2UnitsCount] int NULL,
    [Term3UnitsCount] int NULL
);

CREATE TABLE [StudentFieldCourses] (
    [FieldId] bigint NULL,
    [FiscalYearId] int NULL,
    [CourseTypeId] bigint NULL,
    [Term1UnitsCount] int NULL,
    [Term2UnitsCount] int NULL,
    [Term3UnitsCount] int NULL
);

CREATE TABLE [CourceTypePrices] (
    [CourseTypeId] bigint NULL,
    [FiscalYearId] int NULL,
    [Price] bigint NULL
);

CREATE TABLE [StudentFieldShahrie] (
    [FieldId] bigint NULL,
    [FiscalYearId] int NULL,
    [Term1Amount] bigint NULL,
    [Term2Amount] bigint NULL,
    [Term3Amount] bigint NULL
);

CREATE TABLE [OtherShahrie] (
    [ID] bigint NOT NULL,
    [Title] nvarchar(100) NULL,
    [AccountId] bigint NULL,
    PRIMARY KEY ([ID])
);

CREATE TABLE [OtherShahrieFiscalYear] (
    [OtherShahrieId] bigint NULL,
    [FiscalYearId] int NULL,
    [Amount] bigint NULL
);

CREATE TABLE [StudentOtherShahrie] (
    [StudentId] bigint NULL,
    [FiscalYearId] int NULL,
    [OtherShahrieId] bigint NULL,
    [Amount] bigint NULL
);

-- OtherShahrieId <= 0 marks a payment of the main tuition (CF.GetStudentShahrie).
CREATE TABLE [StudentShahriePaymented] (
    [StudentId] bigint NULL,
    [FiscalYearId] int NULL,
    [OtherShahrieId] bigint NULL,
    [Amount] bigint NULL
);

CREATE TABLE [Rebates] (
    [ID] bigint NOT NULL,
    [Title] nvarchar(100) NULL,
    PRIMARY KEY ([ID])
);

CREATE TABLE [RebateFiscalYear] (
    [RebateId] bigint NULL,
    [FiscalYearId] int NULL,
    [RebatePercent] float NULL,
    [RebateAmount] bigint NULL
);

CREATE TABLE [StudentRebates] (
    [StudentId] bigint NULL,
    [RebateId] bigint NULL,
    [FiscalYearId] int NULL,
    [Amount] bigint NULL,
    [RebatePercent] float NULL,
    [RebateAmount] bigint NULL
);

CREATE TABLE [StudentPayments] (
    [StudentId] bigint NULL,
    [PayDate] bigint NULL,
    [Amount] bigint NULL,
    [BankAccountId] bigint NULL,
    [FishNo] nvarchar(50) NULL,
    [Comment] nvarchar(255) NULL
);

CREATE TABLE [StudentSpecificPayments] (
    [StudentId] bigint NULL,
    [PayDate] bigint NULL,
    [Amount] bigint NULL,
    [BankAccountId] bigint NULL,
    [FishNo] nvarchar(50) NULL
);

CREATE TABLE [StudentCheques] (
    [ID] bigint NOT NULL,
    [StudentId] bigint NULL,
    [TakeDate] bigint NULL,
    [PassDate] bigint NULL,
    [ReturnBackDate] bigint NULL,
    [Amount] bigint NULL,
    [SerialNo] nvarchar(50) NULL,
    [BankAccountId] bigint NULL,
    [FishNo] nvarchar(50) NULL,
    [docId3] bigint NULL,
    PRIMARY KEY ([ID])
);

-- ============================================================================================
-- Staff, hokm, salary, insurance, tax, loans (frmEmployees.cs,
-- frmEmployeeInsurance.cs, frmEmployeeMaliat.cs, frmEmployeeSalaryPaymentEdit.cs, DocsWorker.cs,
-- frmSendEmployeesBillToWeb.cs, CF.GetLatestMonth)
-- ============================================================================================

-- IDNumber, Father, IssuePosition, IssueDate, IsMen, Country and EmployeeDate are written to the
-- insurance disk file from the EmployeeClass row (frmEmployeeInsurance.CreateFiles).
CREATE TABLE [Employees] (
    [ID] bigint NOT NULL,
    [FirstName] nvarchar(100) NULL,
    [LastName] nvarchar(100) NULL,
    [Father] nvarchar(100) NULL,
    [Post] nvarchar(100) NULL,
    [InsuranceNumber] nvarchar(50) NULL,
    [IDNumber] bigint NULL,
    [IssuePosition] nvarchar(100) NULL,
    [IssueDate] bigint NULL,
    [IsMen] int NULL,
    [Country] nvarchar(50) NULL,
    [EmployeeDate] bigint NULL,
    [BankName] nvarchar(100) NULL,
    [BankBranch] nvarchar(100) NULL,
    [BankAccountNo] nvarchar(50) NULL,
    [DebtorAccountId] bigint NULL,
    [CreditorAccountId] bigint NULL,
    [IsActive] int NULL,
    PRIMARY KEY ([ID])
);

-- HokmType, AfterDate and the three amounts are read from EmployeeClass.LastHokm
-- (frmEmployeeInsurance.cs, frmEmployeeMaliat.cs).
CREATE TABLE [EmployeeHokms] (
    [ID] bigint NOT NULL,
    [EmployeeId] bigint NULL,
    [HokmType] int NULL,
    [AfterDate] bigint NULL,
    [InsuranceAmount] bigint NULL,
    [InsuranceSchoolAmount] bigint NULL,
    [MaliatAmount] bigint NULL,
    PRIMARY KEY ([ID])
);

CREATE TABLE [EmployeeHokmOtherPayments] (
    [EmployeeHokmId] bigint NULL
);

CREATE TABLE [EmployeeHokmOtherReduces] (
    [EmployeeHokmId] bigint NULL
);

CREATE TABLE [OtherPayment] (
    [ID] bigint NOT NULL,
    [Title] nvarchar(100) NULL,
    PRIMARY KEY ([ID])
);

CREATE TABLE [OtherReduce] (
    [ID] bigint NOT NULL,
    [Title] nvarchar(100) NULL,
    PRIMARY KEY ([ID])
);

CREATE TABLE [EmployeeSalary] (
    [FiscalYearId] int NULL,
    [MonthNo] int NULL
);

CREATE TABLE [EmployeeHoursSalary] (
    [EmployeeId] bigint NULL,
    [FiscalYearId] int NULL,
    [MonthNo] int NULL,
    [HoursSalary] bigint NULL
);

CREATE TABLE [EmployeeOtherPayment] (
    [EmployeeId] bigint NULL,
    [FiscalYearId] int NULL,
    [MonthNo] int NULL,
    [Amount] bigint NULL
);

CREATE TABLE [EmployeeOtherReduce] (
    [EmployeeId] bigint NULL,
    [FiscalYearId] int NULL,
    [MonthNo] int NULL,
    [Amount] bigint NULL
);

CREATE TABLE [EmployeeMaliat] (
    [EmployeeId] bigint NOT NULL,
    [FiscalYearId] int NOT NULL,
    [MonthNo] int NOT NULL,
    [Amount] bigint NULL,
    PRIMARY KEY ([EmployeeId], [FiscalYearId], [MonthNo])
);

-- PayType: 1 cheque, 2 deposit slip, 3 cash box, 4 petty cash (frmEmployeeSalaryPaymentEdit.cs).
CREATE TABLE [EmployeePayments] (
    [ID] bigint NOT NULL,
    [EmployeeId] bigint NULL,
    [FiscalYearId] int NULL,
    [MonthNo] int NULL,
    [PayDate] bigint NULL,
    [PayType] int NULL,
    [Amount] bigint NULL,
    [FishNo] nvarchar(50) NULL,
    [BankAccountId] bigint NULL,
    [ChequeSerial] bigint NULL,
    PRIMARY KEY ([ID])
);

CREATE TABLE [EmployeeSpecificPayments] (
    [ID] bigint NOT NULL,
    [EmployeeId] bigint NULL,
    [MonthNo] int NULL,
    [PayDate] bigint NULL,
    [PayType] int NULL,
    [Amount] bigint NULL,
    [FishNo] nvarchar(50) NULL,
    [BankAccountId] bigint NULL,
    [ChequeSerial] bigint NULL,
    PRIMARY KEY ([ID])
);

CREATE TABLE [InsurancePaymented] (
    [ID] bigint NOT NULL,
    [FiscalYearId] int NULL,
    [MonthNo] int NULL,
    [PayDate] bigint NULL,
    PRIMARY KEY ([ID])
);

CREATE TABLE [InsurancePaymentedEmployees] (
    [InsurancePaymentedId] bigint NOT NULL,
    [EmployeeId] bigint NOT NULL,
    [Amount] bigint NULL,
    [SchoolAmount] bigint NULL,
    PRIMARY KEY ([InsurancePaymentedId], [EmployeeId])
);

CREATE TABLE [InsuranceVariz] (
    [ID] bigint NOT NULL,
    [MonthNo] int NULL,
    [PayDate] bigint NULL,
    [Amount] bigint NULL,
    [PayType] int NULL,
    [BankAccountId] bigint NULL,
    [ChequeSerial] bigint NULL,
    [FishNo] nvarchar(50) NULL,
    PRIMARY KEY ([ID])
);

CREATE TABLE [EmployeeSalaryPaymented] (
    [ID] bigint NOT NULL,
    [FiscalYearId] int NULL,
    [MonthNo] int NULL,
    [PayDate] bigint NULL,
    [PayType] int NULL,
    [BankAccountId] bigint NULL,
    [MainChequeSerial] bigint NULL,
    PRIMARY KEY ([ID])
);

CREATE TABLE [EmployeeSalaryEmployees] (
    [EmployeeSalaryPaymentedId] bigint NOT NULL,
    [EmployeeId] bigint NOT NULL,
    [Amount] bigint NULL,
    [ChequeSerial] bigint NULL,
    [FishNo] nvarchar(50) NULL,
    PRIMARY KEY ([EmployeeSalaryPaymentedId], [EmployeeId])
);

CREATE TABLE [Vams] (
    [ID] bigint NOT NULL,
    [EmployeeId] bigint NULL,
    [Amount] bigint NULL,
    [Karmozd] bigint NULL,
    [FishNo] nvarchar(50) NULL,
    [PayDate] bigint NULL,
    [PayType] int NULL,
    [BankAccountId] bigint NULL,
    [ChequeSerial] bigint NULL,
    PRIMARY KEY ([ID])
);

CREATE TABLE [VamGhest] (
    [ID] bigint NOT NULL,
    [VamId] bigint NULL,
    [Amount] bigint NULL,
    [GhestPayType] int NULL,
    [FishNo] nvarchar(50) NULL,
    [PayDate] bigint NULL,
    [BankAccountId] bigint NULL,
    PRIMARY KEY ([ID])
);

-- ============================================================================================
-- Deleted per school by DatabaseFileManager.DeleteSchool only (Access path, Common.cs:70)
-- ============================================================================================

CREATE TABLE [OrgAttach] ([orgId] bigint NULL);
CREATE TABLE [WorkShopes] ([orgId] bigint NULL);
CREATE TABLE [groups] ([orgId] bigint NULL);
CREATE TABLE [BankCoverages] ([orgId] bigint NULL);
CREATE TABLE [BankCoveragesManual] ([orgId] bigint NULL);
CREATE TABLE [BankInfo] ([orgId] bigint NULL);
CREATE TABLE [BankInfoManual] ([orgId] bigint NULL);

-- ============================================================================================
-- Seed rows
-- ============================================================================================

-- Setting is only ever UPDATEd without WHERE (frmSetting.SaveSetting, commonFunction.setVersion),
-- so its single row must exist. LoadSetting converts every value it reads, so none is NULL:
-- account ids -1 (none chosen, frmSetting leaves the box empty), limits 0, version 1.
INSERT INTO [Setting] ([SandooghAccountId], [TakhfifAccountId], [AsnadDayaftaniAccountId],
    [BedehkaranAccountId], [DebtorsParentAccountId], [CreditorsParentAccountId],
    [BestankaranAccountId], [ProductSallDefaultBankAccountId], [DaramadShahrieAccountId],
    [InsuranceAccountId], [InsurancePardakhtaniAccountId], [HoghoghAccountId], [TankhahAccountId],
    [MasrafiAccountId], [GhayreMasrafiAccountId], [Pre_year_remainAccountId],
    [DaramadForooshAccountId], [DaramadServiceAccountId], [MaliatAccountId],
    [MaliatPardakhtaniAccountId], [BankTamarkozDaramadAccountId], [KhazaneTamarkozDaramadAccountId],
    [RepositoryExistanceAccountId], [ProductsAccountId], [HesabhayeDaryaftaniAccountId],
    [MaxTankhahAmount], [MaxChequeAmount], [CalculateSubsid], [MaxDaysToSendData],
    [MaxMaliatAmount], [version])
VALUES (-1, -1, -1,
    -1, -1, -1,
    -1, -1, -1,
    -1, -1, -1, -1,
    -1, -1, -1,
    -1, -1, -1,
    -1, -1, -1,
    -1, -1, -1,
    0, 0, 0, 0,
    0, 1);

-- BackupTables: the list CreateFullBackup joins with sys.tables (names exactly as declared above)
-- and RestorFullBackup/RestorInternetBackup walk in rowOrder (parents first, deletes in reverse).
-- isDependedWithFiscalYear=1 with no tableName1: the table has its own fiscalYearId column.
-- With tableName1: colName1 IN (SELECT tableColName1 FROM tableName1 WHERE fiscalYearId=...),
-- and with tableName2 one more step: tableName1.colName2 IN (SELECT tableColName2 FROM tableName2 ...).
-- pk1..pk4 match rows of tables that are not fiscal-year dependent (update or insert) and pick
-- the rows deleted before insert when deleteState=1. mustBeSend=1 and deleteState=1 mark the
-- voucher package that RestorInternetBackup renumbers (RepairDataSetContent) and inserts anew.
-- BackupTables lists itself because a restore reads the list from the copy inside the backup file.
-- Not listed: Setting (no key, a restore would add a second row), TableFieldsSetting (its key column
-- [table] is written unbracketed in the restore conditions), help tables, docRowsTemp and the
-- DeleteSchool-only tables.
INSERT INTO [BackupTables] ([tableName], [rowOrder], [pk1], [pk2], [pk3], [pk4], [mustBeSend], [sendCondition], [deleteState], [isDependedWithFiscalYear], [colName1], [colName2], [tableName1], [tableName2], [tableColName1], [tableColName2]) VALUES ('BackupTables', 1, 'tableName', NULL, NULL, NULL, 0, NULL, 0, 0, NULL, NULL, NULL, NULL, NULL, NULL);
INSERT INTO [BackupTables] ([tableName], [rowOrder], [pk1], [pk2], [pk3], [pk4], [mustBeSend], [sendCondition], [deleteState], [isDependedWithFiscalYear], [colName1], [colName2], [tableName1], [tableName2], [tableColName1], [tableColName2]) VALUES ('FiscalYear', 2, 'ID', NULL, NULL, NULL, 0, NULL, 0, 0, NULL, NULL, NULL, NULL, NULL, NULL);
INSERT INTO [BackupTables] ([tableName], [rowOrder], [pk1], [pk2], [pk3], [pk4], [mustBeSend], [sendCondition], [deleteState], [isDependedWithFiscalYear], [colName1], [colName2], [tableName1], [tableName2], [tableColName1], [tableColName2]) VALUES ('Org', 3, 'ID', NULL, NULL, NULL, 0, NULL, 0, 0, NULL, NULL, NULL, NULL, NULL, NULL);
INSERT INTO [BackupTables] ([tableName], [rowOrder], [pk1], [pk2], [pk3], [pk4], [mustBeSend], [sendCondition], [deleteState], [isDependedWithFiscalYear], [colName1], [colName2], [tableName1], [tableName2], [tableColName1], [tableColName2]) VALUES ('MojtamaSchools', 4, 'ID', NULL, NULL, NULL, 0, NULL, 0, 0, NULL, NULL, NULL, NULL, NULL, NULL);
INSERT INTO [BackupTables] ([tableName], [rowOrder], [pk1], [pk2], [pk3], [pk4], [mustBeSend], [sendCondition], [deleteState], [isDependedWithFiscalYear], [colName1], [colName2], [tableName1], [tableName2], [tableColName1], [tableColName2]) VALUES ('OrgFiscalYear', 5, 'orgId', 'fiscalYearId', NULL, NULL, 0, NULL, 0, 1, NULL, NULL, NULL, NULL, NULL, NULL);
INSERT INTO [BackupTables] ([tableName], [rowOrder], [pk1], [pk2], [pk3], [pk4], [mustBeSend], [sendCondition], [deleteState], [isDependedWithFiscalYear], [colName1], [colName2], [tableName1], [tableName2], [tableColName1], [tableColName2]) VALUES ('balances', 6, NULL, NULL, NULL, NULL, 0, NULL, 0, 1, NULL, NULL, NULL, NULL, NULL, NULL);
INSERT INTO [BackupTables] ([tableName], [rowOrder], [pk1], [pk2], [pk3], [pk4], [mustBeSend], [sendCondition], [deleteState], [isDependedWithFiscalYear], [colName1], [colName2], [tableName1], [tableName2], [tableColName1], [tableColName2]) VALUES ('Signer', 7, 'ID', NULL, NULL, NULL, 0, NULL, 0, 0, NULL, NULL, NULL, NULL, NULL, NULL);
INSERT INTO [BackupTables] ([tableName], [rowOrder], [pk1], [pk2], [pk3], [pk4], [mustBeSend], [sendCondition], [deleteState], [isDependedWithFiscalYear], [colName1], [colName2], [tableName1], [tableName2], [tableColName1], [tableColName2]) VALUES ('Scale', 8, 'ID', NULL, NULL, NULL, 0, NULL, 0, 0, NULL, NULL, NULL, NULL, NULL, NULL);
INSERT INTO [BackupTables] ([tableName], [rowOrder], [pk1], [pk2], [pk3], [pk4], [mustBeSend], [sendCondition], [deleteState], [isDependedWithFiscalYear], [colName1], [colName2], [tableName1], [tableName2], [tableColName1], [tableColName2]) VALUES ('Account', 9, 'ID', NULL, NULL, NULL, 0, NULL, 0, 0, NULL, NULL, NULL, NULL, NULL, NULL);
INSERT INTO [BackupTables] ([tableName], [rowOrder], [pk1], [pk2], [pk3], [pk4], [mustBeSend], [sendCondition], [deleteState], [isDependedWithFiscalYear], [colName1], [colName2], [tableName1], [tableName2], [tableColName1], [tableColName2]) VALUES ('BankAccount', 10, 'AccountId', NULL, NULL, NULL, 0, NULL, 0, 0, NULL, NULL, NULL, NULL, NULL, NULL);
INSERT INTO [BackupTables] ([tableName], [rowOrder], [pk1], [pk2], [pk3], [pk4], [mustBeSend], [sendCondition], [deleteState], [isDependedWithFiscalYear], [colName1], [colName2], [tableName1], [tableName2], [tableColName1], [tableColName2]) VALUES ('Subsidy', 11, 'AccountID', NULL, NULL, NULL, 0, NULL, 0, 0, NULL, NULL, NULL, NULL, NULL, NULL);
INSERT INTO [BackupTables] ([tableName], [rowOrder], [pk1], [pk2], [pk3], [pk4], [mustBeSend], [sendCondition], [deleteState], [isDependedWithFiscalYear], [colName1], [colName2], [tableName1], [tableName2], [tableColName1], [tableColName2]) VALUES ('AccountSource', 12, 'AccountID', 'SourceAccountID', NULL, NULL, 0, NULL, 0, 0, NULL, NULL, NULL, NULL, NULL, NULL);
INSERT INTO [BackupTables] ([tableName], [rowOrder], [pk1], [pk2], [pk3], [pk4], [mustBeSend], [sendCondition], [deleteState], [isDependedWithFiscalYear], [colName1], [colName2], [tableName1], [tableName2], [tableColName1], [tableColName2]) VALUES ('autoAccountSetting', 13, 'orgId', 'accountId', NULL, NULL, 0, NULL, 0, 0, NULL, NULL, NULL, NULL, NULL, NULL);
INSERT INTO [BackupTables] ([tableName], [rowOrder], [pk1], [pk2], [pk3], [pk4], [mustBeSend], [sendCondition], [deleteState], [isDependedWithFiscalYear], [colName1], [colName2], [tableName1], [tableName2], [tableColName1], [tableColName2]) VALUES ('ChequeBooks', 14, 'ID', NULL, NULL, NULL, 0, NULL, 0, 0, NULL, NULL, NULL, NULL, NULL, NULL);
INSERT INTO [BackupTables] ([tableName], [rowOrder], [pk1], [pk2], [pk3], [pk4], [mustBeSend], [sendCondition], [deleteState], [isDependedWithFiscalYear], [colName1], [colName2], [tableName1], [tableName2], [tableColName1], [tableColName2]) VALUES ('ebtalcheques', 15, 'orgId', 'serialNo', NULL, NULL, 0, NULL, 0, 0, NULL, NULL, NULL, NULL, NULL, NULL);
INSERT INTO [BackupTables] ([tableName], [rowOrder], [pk1], [pk2], [pk3], [pk4], [mustBeSend], [sendCondition], [deleteState], [isDependedWithFiscalYear], [colName1], [colName2], [tableName1], [tableName2], [tableColName1], [tableColName2]) VALUES ('Sessions', 16, 'sessionId', NULL, NULL, NULL, 0, NULL, 0, 1, NULL, NULL, NULL, NULL, NULL, NULL);
INSERT INTO [BackupTables] ([tableName], [rowOrder], [pk1], [pk2], [pk3], [pk4], [mustBeSend], [sendCondition], [deleteState], [isDependedWithFiscalYear], [colName1], [colName2], [tableName1], [tableName2], [tableColName1], [tableColName2]) VALUES ('sessionDecisions', 17, NULL, NULL, NULL, NULL, 0, NULL, 0, 1, 'sessionId', NULL, 'Sessions', NULL, 'sessionId', NULL);
INSERT INTO [BackupTables] ([tableName], [rowOrder], [pk1], [pk2], [pk3], [pk4], [mustBeSend], [sendCondition], [deleteState], [isDependedWithFiscalYear], [colName1], [colName2], [tableName1], [tableName2], [tableColName1], [tableColName2]) VALUES ('docs', 18, 'docId', NULL, NULL, NULL, 1, NULL, 1, 1, NULL, NULL, NULL, NULL, NULL, NULL);
INSERT INTO [BackupTables] ([tableName], [rowOrder], [pk1], [pk2], [pk3], [pk4], [mustBeSend], [sendCondition], [deleteState], [isDependedWithFiscalYear], [colName1], [colName2], [tableName1], [tableName2], [tableColName1], [tableColName2]) VALUES ('docRows', 19, 'docRowId', NULL, NULL, NULL, 1, NULL, 1, 1, 'docId', NULL, 'docs', NULL, 'docId', NULL);
INSERT INTO [BackupTables] ([tableName], [rowOrder], [pk1], [pk2], [pk3], [pk4], [mustBeSend], [sendCondition], [deleteState], [isDependedWithFiscalYear], [colName1], [colName2], [tableName1], [tableName2], [tableColName1], [tableColName2]) VALUES ('DocRowDetails', 20, NULL, NULL, NULL, NULL, 1, NULL, 1, 1, 'docRowId', 'docId', 'docRows', 'docs', 'docRowId', 'docId');
INSERT INTO [BackupTables] ([tableName], [rowOrder], [pk1], [pk2], [pk3], [pk4], [mustBeSend], [sendCondition], [deleteState], [isDependedWithFiscalYear], [colName1], [colName2], [tableName1], [tableName2], [tableColName1], [tableColName2]) VALUES ('DocRowPayments', 21, NULL, NULL, NULL, NULL, 1, NULL, 1, 1, 'docRowId', 'docId', 'docRows', 'docs', 'docRowId', 'docId');
INSERT INTO [BackupTables] ([tableName], [rowOrder], [pk1], [pk2], [pk3], [pk4], [mustBeSend], [sendCondition], [deleteState], [isDependedWithFiscalYear], [colName1], [colName2], [tableName1], [tableName2], [tableColName1], [tableColName2]) VALUES ('DocRowSources', 22, NULL, NULL, NULL, NULL, 1, NULL, 1, 1, 'docRowId', 'docId', 'docRows', 'docs', 'docRowId', 'docId');
INSERT INTO [BackupTables] ([tableName], [rowOrder], [pk1], [pk2], [pk3], [pk4], [mustBeSend], [sendCondition], [deleteState], [isDependedWithFiscalYear], [colName1], [colName2], [tableName1], [tableName2], [tableColName1], [tableColName2]) VALUES ('DocRowSubsidy', 23, NULL, NULL, NULL, NULL, 1, NULL, 1, 1, 'docRowId', 'docId', 'docRows', 'docs', 'docRowId', 'docId');
INSERT INTO [BackupTables] ([tableName], [rowOrder], [pk1], [pk2], [pk3], [pk4], [mustBeSend], [sendCondition], [deleteState], [isDependedWithFiscalYear], [colName1], [colName2], [tableName1], [tableName2], [tableColName1], [tableColName2]) VALUES ('docAttachments', 24, NULL, NULL, NULL, NULL, 1, NULL, 1, 1, 'docId', NULL, 'docs', NULL, 'docId', NULL);
INSERT INTO [BackupTables] ([tableName], [rowOrder], [pk1], [pk2], [pk3], [pk4], [mustBeSend], [sendCondition], [deleteState], [isDependedWithFiscalYear], [colName1], [colName2], [tableName1], [tableName2], [tableColName1], [tableColName2]) VALUES ('Cheques', 25, 'chequeId', NULL, NULL, NULL, 1, NULL, 1, 1, 'docId', NULL, 'docs', NULL, 'docId', NULL);
INSERT INTO [BackupTables] ([tableName], [rowOrder], [pk1], [pk2], [pk3], [pk4], [mustBeSend], [sendCondition], [deleteState], [isDependedWithFiscalYear], [colName1], [colName2], [tableName1], [tableName2], [tableColName1], [tableColName2]) VALUES ('Salles', 26, 'ID', NULL, NULL, NULL, 1, NULL, 1, 1, 'docId', NULL, 'docs', NULL, 'docId', NULL);
INSERT INTO [BackupTables] ([tableName], [rowOrder], [pk1], [pk2], [pk3], [pk4], [mustBeSend], [sendCondition], [deleteState], [isDependedWithFiscalYear], [colName1], [colName2], [tableName1], [tableName2], [tableColName1], [tableColName2]) VALUES ('SalleRows', 27, NULL, NULL, NULL, NULL, 0, NULL, 0, 1, 'sallId', 'docId', 'Salles', 'docs', 'ID', 'docId');
INSERT INTO [BackupTables] ([tableName], [rowOrder], [pk1], [pk2], [pk3], [pk4], [mustBeSend], [sendCondition], [deleteState], [isDependedWithFiscalYear], [colName1], [colName2], [tableName1], [tableName2], [tableColName1], [tableColName2]) VALUES ('SalleRecieves', 28, 'ID', NULL, NULL, NULL, 1, NULL, 1, 1, 'docId', NULL, 'docs', NULL, 'docId', NULL);
INSERT INTO [BackupTables] ([tableName], [rowOrder], [pk1], [pk2], [pk3], [pk4], [mustBeSend], [sendCondition], [deleteState], [isDependedWithFiscalYear], [colName1], [colName2], [tableName1], [tableName2], [tableColName1], [tableColName2]) VALUES ('SalleRecievesDone', 29, 'ID', NULL, NULL, NULL, 1, NULL, 1, 1, 'docId', NULL, 'docs', NULL, 'docId', NULL);
INSERT INTO [BackupTables] ([tableName], [rowOrder], [pk1], [pk2], [pk3], [pk4], [mustBeSend], [sendCondition], [deleteState], [isDependedWithFiscalYear], [colName1], [colName2], [tableName1], [tableName2], [tableColName1], [tableColName2]) VALUES ('Products', 30, NULL, NULL, NULL, NULL, 1, NULL, 1, 1, 'docId', NULL, 'docs', NULL, 'docId', NULL);
INSERT INTO [BackupTables] ([tableName], [rowOrder], [pk1], [pk2], [pk3], [pk4], [mustBeSend], [sendCondition], [deleteState], [isDependedWithFiscalYear], [colName1], [colName2], [tableName1], [tableName2], [tableColName1], [tableColName2]) VALUES ('saranes', 31, NULL, NULL, NULL, NULL, 1, NULL, 1, 1, 'docId', NULL, 'docs', NULL, 'docId', NULL);
INSERT INTO [BackupTables] ([tableName], [rowOrder], [pk1], [pk2], [pk3], [pk4], [mustBeSend], [sendCondition], [deleteState], [isDependedWithFiscalYear], [colName1], [colName2], [tableName1], [tableName2], [tableColName1], [tableColName2]) VALUES ('VarizBeKhazane', 32, 'ID', NULL, NULL, NULL, 1, NULL, 1, 1, 'docId', NULL, 'docs', NULL, 'docId', NULL);
INSERT INTO [BackupTables] ([tableName], [rowOrder], [pk1], [pk2], [pk3], [pk4], [mustBeSend], [sendCondition], [deleteState], [isDependedWithFiscalYear], [colName1], [colName2], [tableName1], [tableName2], [tableColName1], [tableColName2]) VALUES ('DaryaftAzKhazane', 33, 'ID', NULL, NULL, NULL, 1, NULL, 1, 1, 'docId', NULL, 'docs', NULL, 'docId', NULL);
INSERT INTO [BackupTables] ([tableName], [rowOrder], [pk1], [pk2], [pk3], [pk4], [mustBeSend], [sendCondition], [deleteState], [isDependedWithFiscalYear], [colName1], [colName2], [tableName1], [tableName2], [tableColName1], [tableColName2]) VALUES ('PropertyTypes', 34, 'ID', NULL, NULL, NULL, 0, NULL, 0, 0, NULL, NULL, NULL, NULL, NULL, NULL);
INSERT INTO [BackupTables] ([tableName], [rowOrder], [pk1], [pk2], [pk3], [pk4], [mustBeSend], [sendCondition], [deleteState], [isDependedWithFiscalYear], [colName1], [colName2], [tableName1], [tableName2], [tableColName1], [tableColName2]) VALUES ('Propertys', 35, 'ID', NULL, NULL, NULL, 0, NULL, 0, 0, NULL, NULL, NULL, NULL, NULL, NULL);
INSERT INTO [BackupTables] ([tableName], [rowOrder], [pk1], [pk2], [pk3], [pk4], [mustBeSend], [sendCondition], [deleteState], [isDependedWithFiscalYear], [colName1], [colName2], [tableName1], [tableName2], [tableColName1], [tableColName2]) VALUES ('PropertyTransmiterInfo', 36, NULL, NULL, NULL, NULL, 0, NULL, 0, 0, NULL, NULL, NULL, NULL, NULL, NULL);
INSERT INTO [BackupTables] ([tableName], [rowOrder], [pk1], [pk2], [pk3], [pk4], [mustBeSend], [sendCondition], [deleteState], [isDependedWithFiscalYear], [colName1], [colName2], [tableName1], [tableName2], [tableColName1], [tableColName2]) VALUES ('Rooms', 37, 'ID', NULL, NULL, NULL, 0, NULL, 0, 0, NULL, NULL, NULL, NULL, NULL, NULL);
INSERT INTO [BackupTables] ([tableName], [rowOrder], [pk1], [pk2], [pk3], [pk4], [mustBeSend], [sendCondition], [deleteState], [isDependedWithFiscalYear], [colName1], [colName2], [tableName1], [tableName2], [tableColName1], [tableColName2]) VALUES ('RoomPropertys', 38, NULL, NULL, NULL, NULL, 0, NULL, 0, 0, NULL, NULL, NULL, NULL, NULL, NULL);
INSERT INTO [BackupTables] ([tableName], [rowOrder], [pk1], [pk2], [pk3], [pk4], [mustBeSend], [sendCondition], [deleteState], [isDependedWithFiscalYear], [colName1], [colName2], [tableName1], [tableName2], [tableColName1], [tableColName2]) VALUES ('EstateFunctionalTypes', 39, 'ID', NULL, NULL, NULL, 0, NULL, 0, 0, NULL, NULL, NULL, NULL, NULL, NULL);
INSERT INTO [BackupTables] ([tableName], [rowOrder], [pk1], [pk2], [pk3], [pk4], [mustBeSend], [sendCondition], [deleteState], [isDependedWithFiscalYear], [colName1], [colName2], [tableName1], [tableName2], [tableColName1], [tableColName2]) VALUES ('EstateLicenceStates', 40, 'ID', NULL, NULL, NULL, 0, NULL, 0, 0, NULL, NULL, NULL, NULL, NULL, NULL);
INSERT INTO [BackupTables] ([tableName], [rowOrder], [pk1], [pk2], [pk3], [pk4], [mustBeSend], [sendCondition], [deleteState], [isDependedWithFiscalYear], [colName1], [colName2], [tableName1], [tableName2], [tableColName1], [tableColName2]) VALUES ('EstateLicenceTypes', 41, 'ID', NULL, NULL, NULL, 0, NULL, 0, 0, NULL, NULL, NULL, NULL, NULL, NULL);
INSERT INTO [BackupTables] ([tableName], [rowOrder], [pk1], [pk2], [pk3], [pk4], [mustBeSend], [sendCondition], [deleteState], [isDependedWithFiscalYear], [colName1], [colName2], [tableName1], [tableName2], [tableColName1], [tableColName2]) VALUES ('EstateLordTypes', 42, 'ID', NULL, NULL, NULL, 0, NULL, 0, 0, NULL, NULL, NULL, NULL, NULL, NULL);
INSERT INTO [BackupTables] ([tableName], [rowOrder], [pk1], [pk2], [pk3], [pk4], [mustBeSend], [sendCondition], [deleteState], [isDependedWithFiscalYear], [colName1], [colName2], [tableName1], [tableName2], [tableColName1], [tableColName2]) VALUES ('EstatePositions', 43, 'ID', NULL, NULL, NULL, 0, NULL, 0, 0, NULL, NULL, NULL, NULL, NULL, NULL);
INSERT INTO [BackupTables] ([tableName], [rowOrder], [pk1], [pk2], [pk3], [pk4], [mustBeSend], [sendCondition], [deleteState], [isDependedWithFiscalYear], [colName1], [colName2], [tableName1], [tableName2], [tableColName1], [tableColName2]) VALUES ('PipeSizes', 44, 'ID', NULL, NULL, NULL, 0, NULL, 0, 0, NULL, NULL, NULL, NULL, NULL, NULL);
INSERT INTO [BackupTables] ([tableName], [rowOrder], [pk1], [pk2], [pk3], [pk4], [mustBeSend], [sendCondition], [deleteState], [isDependedWithFiscalYear], [colName1], [colName2], [tableName1], [tableName2], [tableColName1], [tableColName2]) VALUES ('TariffTypes', 45, 'ID', NULL, NULL, NULL, 0, NULL, 0, 0, NULL, NULL, NULL, NULL, NULL, NULL);
INSERT INTO [BackupTables] ([tableName], [rowOrder], [pk1], [pk2], [pk3], [pk4], [mustBeSend], [sendCondition], [deleteState], [isDependedWithFiscalYear], [colName1], [colName2], [tableName1], [tableName2], [tableColName1], [tableColName2]) VALUES ('estates', 46, 'ID', NULL, NULL, NULL, 0, NULL, 0, 0, NULL, NULL, NULL, NULL, NULL, NULL);
INSERT INTO [BackupTables] ([tableName], [rowOrder], [pk1], [pk2], [pk3], [pk4], [mustBeSend], [sendCondition], [deleteState], [isDependedWithFiscalYear], [colName1], [colName2], [tableName1], [tableName2], [tableColName1], [tableColName2]) VALUES ('electricityGrants', 47, 'ID', NULL, NULL, NULL, 0, NULL, 0, 0, NULL, NULL, NULL, NULL, NULL, NULL);
INSERT INTO [BackupTables] ([tableName], [rowOrder], [pk1], [pk2], [pk3], [pk4], [mustBeSend], [sendCondition], [deleteState], [isDependedWithFiscalYear], [colName1], [colName2], [tableName1], [tableName2], [tableColName1], [tableColName2]) VALUES ('gasGrants', 48, 'ID', NULL, NULL, NULL, 0, NULL, 0, 0, NULL, NULL, NULL, NULL, NULL, NULL);
INSERT INTO [BackupTables] ([tableName], [rowOrder], [pk1], [pk2], [pk3], [pk4], [mustBeSend], [sendCondition], [deleteState], [isDependedWithFiscalYear], [colName1], [colName2], [tableName1], [tableName2], [tableColName1], [tableColName2]) VALUES ('waterGrants', 49, 'ID', NULL, NULL, NULL, 0, NULL, 0, 0, NULL, NULL, NULL, NULL, NULL, NULL);
INSERT INTO [BackupTables] ([tableName], [rowOrder], [pk1], [pk2], [pk3], [pk4], [mustBeSend], [sendCondition], [deleteState], [isDependedWithFiscalYear], [colName1], [colName2], [tableName1], [tableName2], [tableColName1], [tableColName2]) VALUES ('phoneGrants', 50, 'ID', NULL, NULL, NULL, 0, NULL, 0, 0, NULL, NULL, NULL, NULL, NULL, NULL);
INSERT INTO [BackupTables] ([tableName], [rowOrder], [pk1], [pk2], [pk3], [pk4], [mustBeSend], [sendCondition], [deleteState], [isDependedWithFiscalYear], [colName1], [colName2], [tableName1], [tableName2], [tableColName1], [tableColName2]) VALUES ('mobileGrants', 51, 'ID', NULL, NULL, NULL, 0, NULL, 0, 0, NULL, NULL, NULL, NULL, NULL, NULL);
INSERT INTO [BackupTables] ([tableName], [rowOrder], [pk1], [pk2], [pk3], [pk4], [mustBeSend], [sendCondition], [deleteState], [isDependedWithFiscalYear], [colName1], [colName2], [tableName1], [tableName2], [tableColName1], [tableColName2]) VALUES ('students', 52, 'studentId', NULL, NULL, NULL, 0, NULL, 0, 0, NULL, NULL, NULL, NULL, NULL, NULL);
INSERT INTO [BackupTables] ([tableName], [rowOrder], [pk1], [pk2], [pk3], [pk4], [mustBeSend], [sendCondition], [deleteState], [isDependedWithFiscalYear], [colName1], [colName2], [tableName1], [tableName2], [tableColName1], [tableColName2]) VALUES ('Level', 53, 'ID', NULL, NULL, NULL, 0, NULL, 0, 0, NULL, NULL, NULL, NULL, NULL, NULL);
INSERT INTO [BackupTables] ([tableName], [rowOrder], [pk1], [pk2], [pk3], [pk4], [mustBeSend], [sendCondition], [deleteState], [isDependedWithFiscalYear], [colName1], [colName2], [tableName1], [tableName2], [tableColName1], [tableColName2]) VALUES ('StudentFields', 54, 'ID', NULL, NULL, NULL, 0, NULL, 0, 0, NULL, NULL, NULL, NULL, NULL, NULL);
INSERT INTO [BackupTables] ([tableName], [rowOrder], [pk1], [pk2], [pk3], [pk4], [mustBeSend], [sendCondition], [deleteState], [isDependedWithFiscalYear], [colName1], [colName2], [tableName1], [tableName2], [tableColName1], [tableColName2]) VALUES ('StudentGroups', 55, 'ID', NULL, NULL, NULL, 0, NULL, 0, 0, NULL, NULL, NULL, NULL, NULL, NULL);
INSERT INTO [BackupTables] ([tableName], [rowOrder], [pk1], [pk2], [pk3], [pk4], [mustBeSend], [sendCondition], [deleteState], [isDependedWithFiscalYear], [colName1], [colName2], [tableName1], [tableName2], [tableColName1], [tableColName2]) VALUES ('OtherShahrie', 56, 'ID', NULL, NULL, NULL, 0, NULL, 0, 0, NULL, NULL, NULL, NULL, NULL, NULL);
INSERT INTO [BackupTables] ([tableName], [rowOrder], [pk1], [pk2], [pk3], [pk4], [mustBeSend], [sendCondition], [deleteState], [isDependedWithFiscalYear], [colName1], [colName2], [tableName1], [tableName2], [tableColName1], [tableColName2]) VALUES ('Rebates', 57, 'ID', NULL, NULL, NULL, 0, NULL, 0, 0, NULL, NULL, NULL, NULL, NULL, NULL);
INSERT INTO [BackupTables] ([tableName], [rowOrder], [pk1], [pk2], [pk3], [pk4], [mustBeSend], [sendCondition], [deleteState], [isDependedWithFiscalYear], [colName1], [colName2], [tableName1], [tableName2], [tableColName1], [tableColName2]) VALUES ('Student', 58, 'ID', NULL, NULL, NULL, 0, NULL, 0, 0, NULL, NULL, NULL, NULL, NULL, NULL);
INSERT INTO [BackupTables] ([tableName], [rowOrder], [pk1], [pk2], [pk3], [pk4], [mustBeSend], [sendCondition], [deleteState], [isDependedWithFiscalYear], [colName1], [colName2], [tableName1], [tableName2], [tableColName1], [tableColName2]) VALUES ('StudentFiscalYears', 59, 'StudentId', 'FiscalYearId', NULL, NULL, 0, NULL, 0, 1, NULL, NULL, NULL, NULL, NULL, NULL);
INSERT INTO [BackupTables] ([tableName], [rowOrder], [pk1], [pk2], [pk3], [pk4], [mustBeSend], [sendCondition], [deleteState], [isDependedWithFiscalYear], [colName1], [colName2], [tableName1], [tableName2], [tableColName1], [tableColName2]) VALUES ('LevelShahrie', 60, 'LevelId', 'Degree', 'FiscalYearId', NULL, 0, NULL, 0, 1, NULL, NULL, NULL, NULL, NULL, NULL);
INSERT INTO [BackupTables] ([tableName], [rowOrder], [pk1], [pk2], [pk3], [pk4], [mustBeSend], [sendCondition], [deleteState], [isDependedWithFiscalYear], [colName1], [colName2], [tableName1], [tableName2], [tableColName1], [tableColName2]) VALUES ('StudentFieldCourses', 61, NULL, NULL, NULL, NULL, 0, NULL, 0, 1, NULL, NULL, NULL, NULL, NULL, NULL);
INSERT INTO [BackupTables] ([tableName], [rowOrder], [pk1], [pk2], [pk3], [pk4], [mustBeSend], [sendCondition], [deleteState], [isDependedWithFiscalYear], [colName1], [colName2], [tableName1], [tableName2], [tableColName1], [tableColName2]) VALUES ('CourceTypePrices', 62, NULL, NULL, NULL, NULL, 0, NULL, 0, 1, NULL, NULL, NULL, NULL, NULL, NULL);
INSERT INTO [BackupTables] ([tableName], [rowOrder], [pk1], [pk2], [pk3], [pk4], [mustBeSend], [sendCondition], [deleteState], [isDependedWithFiscalYear], [colName1], [colName2], [tableName1], [tableName2], [tableColName1], [tableColName2]) VALUES ('StudentFieldShahrie', 63, NULL, NULL, NULL, NULL, 0, NULL, 0, 1, NULL, NULL, NULL, NULL, NULL, NULL);
INSERT INTO [BackupTables] ([tableName], [rowOrder], [pk1], [pk2], [pk3], [pk4], [mustBeSend], [sendCondition], [deleteState], [isDependedWithFiscalYear], [colName1], [colName2], [tableName1], [tableName2], [tableColName1], [tableColName2]) VALUES ('StudentCourses', 64, NULL, NULL, NULL, NULL, 0, NULL, 0, 1, NULL, NULL, NULL, NULL, NULL, NULL);
INSERT INTO [BackupTables] ([tableName], [rowOrder], [pk1], [pk2], [pk3], [pk4], [mustBeSend], [sendCondition], [deleteState], [isDependedWithFiscalYear], [colName1], [colName2], [tableName1], [tableName2], [tableColName1], [tableColName2]) VALUES ('OtherShahrieFiscalYear', 65, NULL, NULL, NULL, NULL, 0, NULL, 0, 1, NULL, NULL, NULL, NULL, NULL, NULL);
INSERT INTO [BackupTables] ([tableName], [rowOrder], [pk1], [pk2], [pk3], [pk4], [mustBeSend], [sendCondition], [deleteState], [isDependedWithFiscalYear], [colName1], [colName2], [tableName1], [tableName2], [tableColName1], [tableColName2]) VALUES ('StudentOtherShahrie', 66, NULL, NULL, NULL, NULL, 0, NULL, 0, 1, NULL, NULL, NULL, NULL, NULL, NULL);
INSERT INTO [BackupTables] ([tableName], [rowOrder], [pk1], [pk2], [pk3], [pk4], [mustBeSend], [sendCondition], [deleteState], [isDependedWithFiscalYear], [colName1], [colName2], [tableName1], [tableName2], [tableColName1], [tableColName2]) VALUES ('StudentShahriePaymented', 67, NULL, NULL, NULL, NULL, 0, NULL, 0, 1, NULL, NULL, NULL, NULL, NULL, NULL);
INSERT INTO [BackupTables] ([tableName], [rowOrder], [pk1], [pk2], [pk3], [pk4], [mustBeSend], [sendCondition], [deleteState], [isDependedWithFiscalYear], [colName1], [colName2], [tableName1], [tableName2], [tableColName1], [tableColName2]) VALUES ('RebateFiscalYear', 68, NULL, NULL, NULL, NULL, 0, NULL, 0, 1, NULL, NULL, NULL, NULL, NULL, NULL);
INSERT INTO [BackupTables] ([tableName], [rowOrder], [pk1], [pk2], [pk3], [pk4], [mustBeSend], [sendCondition], [deleteState], [isDependedWithFiscalYear], [colName1], [colName2], [tableName1], [tableName2], [tableColName1], [tableColName2]) VALUES ('StudentRebates', 69, NULL, NULL, NULL, NULL, 0, NULL, 0, 1, NULL, NULL, NULL, NULL, NULL, NULL);
INSERT INTO [BackupTables] ([tableName], [rowOrder], [pk1], [pk2], [pk3], [pk4], [mustBeSend], [sendCondition], [deleteState], [isDependedWithFiscalYear], [colName1], [colName2], [tableName1], [tableName2], [tableColName1], [tableColName2]) VALUES ('StudentPayments', 70, NULL, NULL, NULL, NULL, 0, NULL, 0, 0, NULL, NULL, NULL, NULL, NULL, NULL);
INSERT INTO [BackupTables] ([tableName], [rowOrder], [pk1], [pk2], [pk3], [pk4], [mustBeSend], [sendCondition], [deleteState], [isDependedWithFiscalYear], [colName1], [colName2], [tableName1], [tableName2], [tableColName1], [tableColName2]) VALUES ('StudentSpecificPayments', 71, NULL, NULL, NULL, NULL, 0, NULL, 0, 0, NULL, NULL, NULL, NULL, NULL, NULL);
INSERT INTO [BackupTables] ([tableName], [rowOrder], [pk1], [pk2], [pk3], [pk4], [mustBeSend], [sendCondition], [deleteState], [isDependedWithFiscalYear], [colName1], [colName2], [tableName1], [tableName2], [tableColName1], [tableColName2]) VALUES ('StudentCheques', 72, 'ID', NULL, NULL, NULL, 0, NULL, 0, 0, NULL, NULL, NULL, NULL, NULL, NULL);
INSERT INTO [BackupTables] ([tableName], [rowOrder], [pk1], [pk2], [pk3], [pk4], [mustBeSend], [sendCondition], [deleteState], [isDependedWithFiscalYear], [colName1], [colName2], [tableName1], [tableName2], [tableColName1], [tableColName2]) VALUES ('OtherPayment', 73, 'ID', NULL, NULL, NULL, 0, NULL, 0, 0, NULL, NULL, NULL, NULL, NULL, NULL);
INSERT INTO [BackupTables] ([tableName], [rowOrder], [pk1], [pk2], [pk3], [pk4], [mustBeSend], [sendCondition], [deleteState], [isDependedWithFiscalYear], [colName1], [colName2], [tableName1], [tableName2], [tableColName1], [tableColName2]) VALUES ('OtherReduce', 74, 'ID', NULL, NULL, NULL, 0, NULL, 0, 0, NULL, NULL, NULL, NULL, NULL, NULL);
INSERT INTO [BackupTables] ([tableName], [rowOrder], [pk1], [pk2], [pk3], [pk4], [mustBeSend], [sendCondition], [deleteState], [isDependedWithFiscalYear], [colName1], [colName2], [tableName1], [tableName2], [tableColName1], [tableColName2]) VALUES ('Employees', 75, 'ID', NULL, NULL, NULL, 0, NULL, 0, 0, NULL, NULL, NULL, NULL, NULL, NULL);
INSERT INTO [BackupTables] ([tableName], [rowOrder], [pk1], [pk2], [pk3], [pk4], [mustBeSend], [sendCondition], [deleteState], [isDependedWithFiscalYear], [colName1], [colName2], [tableName1], [tableName2], [tableColName1], [tableColName2]) VALUES ('EmployeeHokms', 76, 'ID', NULL, NULL, NULL, 0, NULL, 0, 0, NULL, NULL, NULL, NULL, NULL, NULL);
INSERT INTO [BackupTables] ([tableName], [rowOrder], [pk1], [pk2], [pk3], [pk4], [mustBeSend], [sendCondition], [deleteState], [isDependedWithFiscalYear], [colName1], [colName2], [tableName1], [tableName2], [tableColName1], [tableColName2]) VALUES ('EmployeeHokmOtherPayments', 77, NULL, NULL, NULL, NULL, 0, NULL, 0, 0, NULL, NULL, NULL, NULL, NULL, NULL);
INSERT INTO [BackupTables] ([tableName], [rowOrder], [pk1], [pk2], [pk3], [pk4], [mustBeSend], [sendCondition], [deleteState], [isDependedWithFiscalYear], [colName1], [colName2], [tableName1], [tableName2], [tableColName1], [tableColName2]) VALUES ('EmployeeHokmOtherReduces', 78, NULL, NULL, NULL, NULL, 0, NULL, 0, 0, NULL, NULL, NULL, NULL, NULL, NULL);
INSERT INTO [BackupTables] ([tableName], [rowOrder], [pk1], [pk2], [pk3], [pk4], [mustBeSend], [sendCondition], [deleteState], [isDependedWithFiscalYear], [colName1], [colName2], [tableName1], [tableName2], [tableColName1], [tableColName2]) VALUES ('EmployeeSalary', 79, NULL, NULL, NULL, NULL, 0, NULL, 0, 1, NULL, NULL, NULL, NULL, NULL, NULL);
INSERT INTO [BackupTables] ([tableName], [rowOrder], [pk1], [pk2], [pk3], [pk4], [mustBeSend], [sendCondition], [deleteState], [isDependedWithFiscalYear], [colName1], [colName2], [tableName1], [tableName2], [tableColName1], [tableColName2]) VALUES ('EmployeeHoursSalary', 80, NULL, NULL, NULL, NULL, 0, NULL, 0, 1, NULL, NULL, NULL, NULL, NULL, NULL);
INSERT INTO [BackupTables] ([tableName], [rowOrder], [pk1], [pk2], [pk3], [pk4], [mustBeSend], [sendCondition], [deleteState], [isDependedWithFiscalYear], [colName1], [colName2], [tableName1], [tableName2], [tableColName1], [tableColName2]) VALUES ('EmployeeOtherPayment', 81, NULL, NULL, NULL, NULL, 0, NULL, 0, 1, NULL, NULL, NULL, NULL, NULL, NULL);
INSERT INTO [BackupTables] ([tableName], [rowOrder], [pk1], [pk2], [pk3], [pk4], [mustBeSend], [sendCondition], [deleteState], [isDependedWithFiscalYear], [colName1], [colName2], [tableName1], [tableName2], [tableColName1], [tableColName2]) VALUES ('EmployeeOtherReduce', 82, NULL, NULL, NULL, NULL, 0, NULL, 0, 1, NULL, NULL, NULL, NULL, NULL, NULL);
INSERT INTO [BackupTables] ([tableName], [rowOrder], [pk1], [pk2], [pk3], [pk4], [mustBeSend], [sendCondition], [deleteState], [isDependedWithFiscalYear], [colName1], [colName2], [tableName1], [tableName2], [tableColName1], [tableColName2]) VALUES ('EmployeeMaliat', 83, 'EmployeeId', 'FiscalYearId', 'MonthNo', NULL, 0, NULL, 0, 1, NULL, NULL, NULL, NULL, NULL, NULL);
INSERT INTO [BackupTables] ([tableName], [rowOrder], [pk1], [pk2], [pk3], [pk4], [mustBeSend], [sendCondition], [deleteState], [isDependedWithFiscalYear], [colName1], [colName2], [tableName1], [tableName2], [tableColName1], [tableColName2]) VALUES ('EmployeePayments', 84, 'ID', NULL, NULL, NULL, 0, NULL, 0, 1, NULL, NULL, NULL, NULL, NULL, NULL);
INSERT INTO [BackupTables] ([tableName], [rowOrder], [pk1], [pk2], [pk3], [pk4], [mustBeSend], [sendCondition], [deleteState], [isDependedWithFiscalYear], [colName1], [colName2], [tableName1], [tableName2], [tableColName1], [tableColName2]) VALUES ('EmployeeSpecificPayments', 85, 'ID', NULL, NULL, NULL, 0, NULL, 0, 0, NULL, NULL, NULL, NULL, NULL, NULL);
INSERT INTO [BackupTables] ([tableName], [rowOrder], [pk1], [pk2], [pk3], [pk4], [mustBeSend], [sendCondition], [deleteState], [isDependedWithFiscalYear], [colName1], [colName2], [tableName1], [tableName2], [tableColName1], [tableColName2]) VALUES ('InsurancePaymented', 86, 'ID', NULL, NULL, NULL, 0, NULL, 0, 1, NULL, NULL, NULL, NULL, NULL, NULL);
INSERT INTO [BackupTables] ([tableName], [rowOrder], [pk1], [pk2], [pk3], [pk4], [mustBeSend], [sendCondition], [deleteState], [isDependedWithFiscalYear], [colName1], [colName2], [tableName1], [tableName2], [tableColName1], [tableColName2]) VALUES ('InsurancePaymentedEmployees', 87, 'InsurancePaymentedId', 'EmployeeId', NULL, NULL, 0, NULL, 0, 1, 'InsurancePaymentedId', NULL, 'InsurancePaymented', NULL, 'ID', NULL);
INSERT INTO [BackupTables] ([tableName], [rowOrder], [pk1], [pk2], [pk3], [pk4], [mustBeSend], [sendCondition], [deleteState], [isDependedWithFiscalYear], [colName1], [colName2], [tableName1], [tableName2], [tableColName1], [tableColName2]) VALUES ('InsuranceVariz', 88, 'ID', NULL, NULL, NULL, 0, NULL, 0, 0, NULL, NULL, NULL, NULL, NULL, NULL);
INSERT INTO [BackupTables] ([tableName], [rowOrder], [pk1], [pk2], [pk3], [pk4], [mustBeSend], [sendCondition], [deleteState], [isDependedWithFiscalYear], [colName1], [colName2], [tableName1], [tableName2], [tableColName1], [tableColName2]) VALUES ('EmployeeSalaryPaymented', 89, 'ID', NULL, NULL, NULL, 0, NULL, 0, 1, NULL, NULL, NULL, NULL, NULL, NULL);
INSERT INTO [BackupTables] ([tableName], [rowOrder], [pk1], [pk2], [pk3], [pk4], [mustBeSend], [sendCondition], [deleteState], [isDependedWithFiscalYear], [colName1], [colName2], [tableName1], [tableName2], [tableColName1], [tableColName2]) VALUES ('EmployeeSalaryEmployees', 90, 'EmployeeSalaryPaymentedId', 'EmployeeId', NULL, NULL, 0, NULL, 0, 1, 'EmployeeSalaryPaymentedId', NULL, 'EmployeeSalaryPaymented', NULL, 'ID', NULL);
INSERT INTO [BackupTables] ([tableName], [rowOrder], [pk1], [pk2], [pk3], [pk4], [mustBeSend], [sendCondition], [deleteState], [isDependedWithFiscalYear], [colName1], [colName2], [tableName1], [tableName2], [tableColName1], [tableColName2]) VALUES ('Vams', 91, 'ID', NULL, NULL, NULL, 0, NULL, 0, 0, NULL, NULL, NULL, NULL, NULL, NULL);
INSERT INTO [BackupTables] ([tableName], [rowOrder], [pk1], [pk2], [pk3], [pk4], [mustBeSend], [sendCondition], [deleteState], [isDependedWithFiscalYear], [colName1], [colName2], [tableName1], [tableName2], [tableColName1], [tableColName2]) VALUES ('VamGhest', 92, 'ID', NULL, NULL, NULL, 0, NULL, 0, 0, NULL, NULL, NULL, NULL, NULL, NULL);
INSERT INTO [BackupTables] ([tableName], [rowOrder], [pk1], [pk2], [pk3], [pk4], [mustBeSend], [sendCondition], [deleteState], [isDependedWithFiscalYear], [colName1], [colName2], [tableName1], [tableName2], [tableColName1], [tableColName2]) VALUES ('EventsLog', 93, 'ID', NULL, NULL, NULL, 0, NULL, 0, 0, NULL, NULL, NULL, NULL, NULL, NULL);

-- ============================================================================================
-- School setup and basic tables (BasicTablesManager loaders of BasicTables.cs,
-- FrmOtherPropertyEdit.cs field lists)
-- ============================================================================================
-- Workshops, clients, product types and products (BasicTablesManager.getWorkShopes, getClients,
-- getProductTypes, getProducts); WorkShopes and Products already hold orgId / docId above.
ALTER TABLE [WorkShopes] ADD [ID] bigint NULL;
ALTER TABLE [WorkShopes] ADD [title] nvarchar(100) NULL;
ALTER TABLE [WorkShopes] ADD [itemCode] nvarchar(50) NULL;

CREATE TABLE [Clients] (
    [ID] bigint NOT NULL,
    [title] nvarchar(100) NULL,
    [itemCode] nvarchar(50) NULL,
    [phone] nvarchar(50) NULL,
    [address] nvarchar(255) NULL,
    PRIMARY KEY ([ID])
);

CREATE TABLE [ProductTypes] (
    [ID] bigint NOT NULL,
    [title] nvarchar(100) NULL,
    [itemCode] nvarchar(50) NULL,
    [scaleId] bigint NULL,
    [accountId] bigint NULL,
    PRIMARY KEY ([ID])
);

ALTER TABLE [Products] ADD [productId] bigint NULL;
ALTER TABLE [Products] ADD [ProductTypeId] bigint NULL;
ALTER TABLE [Products] ADD [amount] float NULL;
ALTER TABLE [Products] ADD [outputAmount] float NULL;
ALTER TABLE [Products] ADD [price] decimal(18,0) NULL;
ALTER TABLE [Products] ADD [scaleId] bigint NULL;
ALTER TABLE [Products] ADD [WorkShopeId] bigint NULL;
ALTER TABLE [Products] ADD [BuildDate] bigint NULL;

-- The asset editor's inputs, one row per column of each table it serves, in their plainest form:
-- the captions are the column names; lookup ids are combos of their lists, dates date boxes.
INSERT INTO [TableFieldsSetting] ([table], [Name], [title], [Control], [Type], [otherTableName], [isManditory], [isNumeric], [rowOrder]) VALUES ('estates', 'title', 'title', 'text', 'string', '', 0, 0, 1);
INSERT INTO [TableFieldsSetting] ([table], [Name], [title], [Control], [Type], [otherTableName], [isManditory], [isNumeric], [rowOrder]) VALUES ('estates', 'address', 'address', 'text', 'string', '', 0, 0, 2);
INSERT INTO [TableFieldsSetting] ([table], [Name], [title], [Control], [Type], [otherTableName], [isManditory], [isNumeric], [rowOrder]) VALUES ('estates', 'estateFunctionalTypeId', 'estateFunctionalTypeId', 'combo1', 'long', 'EstateFunctionalTypes', 0, 0, 3);
INSERT INTO [TableFieldsSetting] ([table], [Name], [title], [Control], [Type], [otherTableName], [isManditory], [isNumeric], [rowOrder]) VALUES ('estates', 'estateLicenceTypeId', 'estateLicenceTypeId', 'combo1', 'long', 'EstateLicenceTypes', 0, 0, 4);
INSERT INTO [TableFieldsSetting] ([table], [Name], [title], [Control], [Type], [otherTableName], [isManditory], [isNumeric], [rowOrder]) VALUES ('estates', 'estatePositionId', 'estatePositionId', 'combo1', 'long', 'EstatePositions', 0, 0, 5);
INSERT INTO [TableFieldsSetting] ([table], [Name], [title], [Control], [Type], [otherTableName], [isManditory], [isNumeric], [rowOrder]) VALUES ('estates', 'estateLordTypeId', 'estateLordTypeId', 'combo1', 'long', 'EstateLordTypes', 0, 0, 6);
INSERT INTO [TableFieldsSetting] ([table], [Name], [title], [Control], [Type], [otherTableName], [isManditory], [isNumeric], [rowOrder]) VALUES ('estates', 'estateLicenceStateId', 'estateLicenceStateId', 'combo1', 'long', 'EstateLicenceStates', 0, 0, 7);
INSERT INTO [TableFieldsSetting] ([table], [Name], [title], [Control], [Type], [otherTableName], [isManditory], [isNumeric], [rowOrder]) VALUES ('estates', 'bakhshSabti', 'bakhshSabti', 'text', 'string', '', 0, 0, 8);
INSERT INTO [TableFieldsSetting] ([table], [Name], [title], [Control], [Type], [otherTableName], [isManditory], [isNumeric], [rowOrder]) VALUES ('estates', 'bakshAsli', 'bakshAsli', 'text', 'string', '', 0, 0, 9);
INSERT INTO [TableFieldsSetting] ([table], [Name], [title], [Control], [Type], [otherTableName], [isManditory], [isNumeric], [rowOrder]) VALUES ('estates', 'bakhshFari', 'bakhshFari', 'text', 'string', '', 0, 0, 10);
INSERT INTO [TableFieldsSetting] ([table], [Name], [title], [Control], [Type], [otherTableName], [isManditory], [isNumeric], [rowOrder]) VALUES ('estates', 'archivePosition', 'archivePosition', 'text', 'string', '', 0, 0, 11);
INSERT INTO [TableFieldsSetting] ([table], [Name], [title], [Control], [Type], [otherTableName], [isManditory], [isNumeric], [rowOrder]) VALUES ('estates', 'lordDate', 'lordDate', 'fadate', 'long', '', 0, 0, 12);
INSERT INTO [TableFieldsSetting] ([table], [Name], [title], [Control], [Type], [otherTableName], [isManditory], [isNumeric], [rowOrder]) VALUES ('estates', 'bulidDate', 'bulidDate', 'fadate', 'long', '', 0, 0, 13);
INSERT INTO [TableFieldsSetting] ([table], [Name], [title], [Control], [Type], [otherTableName], [isManditory], [isNumeric], [rowOrder]) VALUES ('estates', 'arenaArea', 'arenaArea', 'text', 'long', '', 0, 1, 14);
INSERT INTO [TableFieldsSetting] ([table], [Name], [title], [Control], [Type], [otherTableName], [isManditory], [isNumeric], [rowOrder]) VALUES ('estates', 'ayanArea', 'ayanArea', 'text', 'long', '', 0, 1, 15);
INSERT INTO [TableFieldsSetting] ([table], [Name], [title], [Control], [Type], [otherTableName], [isManditory], [isNumeric], [rowOrder]) VALUES ('estates', 'lordName', 'lordName', 'text', 'string', '', 0, 0, 16);
INSERT INTO [TableFieldsSetting] ([table], [Name], [title], [Control], [Type], [otherTableName], [isManditory], [isNumeric], [rowOrder]) VALUES ('waterGrants', 'commonNumber', 'commonNumber', 'text', 'string', '', 0, 0, 1);
INSERT INTO [TableFieldsSetting] ([table], [Name], [title], [Control], [Type], [otherTableName], [isManditory], [isNumeric], [rowOrder]) VALUES ('waterGrants', 'tariffTypeId', 'tariffTypeId', 'combo1', 'long', 'TariffTypes', 0, 0, 2);
INSERT INTO [TableFieldsSetting] ([table], [Name], [title], [Control], [Type], [otherTableName], [isManditory], [isNumeric], [rowOrder]) VALUES ('waterGrants', 'unitsNo', 'unitsNo', 'text', 'long', '', 0, 1, 3);
INSERT INTO [TableFieldsSetting] ([table], [Name], [title], [Control], [Type], [otherTableName], [isManditory], [isNumeric], [rowOrder]) VALUES ('waterGrants', 'pelaksabti', 'pelaksabti', 'text', 'string', '', 0, 0, 4);
INSERT INTO [TableFieldsSetting] ([table], [Name], [title], [Control], [Type], [otherTableName], [isManditory], [isNumeric], [rowOrder]) VALUES ('waterGrants', 'pipeSizeId', 'pipeSizeId', 'combo1', 'long', 'PipeSizes', 0, 0, 5);
INSERT INTO [TableFieldsSetting] ([table], [Name], [title], [Control], [Type], [otherTableName], [isManditory], [isNumeric], [rowOrder]) VALUES ('waterGrants', 'branchNo', 'branchNo', 'text', 'long', '', 0, 1, 6);
INSERT INTO [TableFieldsSetting] ([table], [Name], [title], [Control], [Type], [otherTableName], [isManditory], [isNumeric], [rowOrder]) VALUES ('waterGrants', 'takingDate', 'takingDate', 'fadate', 'long', '', 0, 0, 7);
INSERT INTO [TableFieldsSetting] ([table], [Name], [title], [Control], [Type], [otherTableName], [isManditory], [isNumeric], [rowOrder]) VALUES ('waterGrants', 'price', 'price', 'text', 'long', '', 0, 1, 8);
INSERT INTO [TableFieldsSetting] ([table], [Name], [title], [Control], [Type], [otherTableName], [isManditory], [isNumeric], [rowOrder]) VALUES ('waterGrants', 'comment', 'comment', 'text', 'string', '', 0, 0, 9);
INSERT INTO [TableFieldsSetting] ([table], [Name], [title], [Control], [Type], [otherTableName], [isManditory], [isNumeric], [rowOrder]) VALUES ('electricityGrants', 'commonNumber', 'commonNumber', 'text', 'string', '', 0, 0, 1);
INSERT INTO [TableFieldsSetting] ([table], [Name], [title], [Control], [Type], [otherTableName], [isManditory], [isNumeric], [rowOrder]) VALUES ('electricityGrants', 'tariffTypeId', 'tariffTypeId', 'combo1', 'long', 'TariffTypes', 0, 0, 2);
INSERT INTO [TableFieldsSetting] ([table], [Name], [title], [Control], [Type], [otherTableName], [isManditory], [isNumeric], [rowOrder]) VALUES ('electricityGrants', 'pelaksabti', 'pelaksabti', 'text', 'string', '', 0, 0, 3);
INSERT INTO [TableFieldsSetting] ([table], [Name], [title], [Control], [Type], [otherTableName], [isManditory], [isNumeric], [rowOrder]) VALUES ('electricityGrants', 'bodyNumber', 'bodyNumber', 'text', 'string', '', 0, 0, 4);
INSERT INTO [TableFieldsSetting] ([table], [Name], [title], [Control], [Type], [otherTableName], [isManditory], [isNumeric], [rowOrder]) VALUES ('electricityGrants', 'fazAmper', 'fazAmper', 'text', 'string', '', 0, 0, 5);
INSERT INTO [TableFieldsSetting] ([table], [Name], [title], [Control], [Type], [otherTableName], [isManditory], [isNumeric], [rowOrder]) VALUES ('electricityGrants', 'takingDate', 'takingDate', 'fadate', 'long', '', 0, 0, 6);
INSERT INTO [TableFieldsSetting] ([table], [Name], [title], [Control], [Type], [otherTableName], [isManditory], [isNumeric], [rowOrder]) VALUES ('electricityGrants', 'price', 'price', 'text', 'long', '', 0, 1, 7);
INSERT INTO [TableFieldsSetting] ([table], [Name], [title], [Control], [Type], [otherTableName], [isManditory], [isNumeric], [rowOrder]) VALUES ('electricityGrants', 'comment', 'comment', 'text', 'string', '', 0, 0, 8);
INSERT INTO [TableFieldsSetting] ([table], [Name], [title], [Control], [Type], [otherTableName], [isManditory], [isNumeric], [rowOrder]) VALUES ('gasGrants', 'commonNumber', 'commonNumber', 'text', 'string', '', 0, 0, 1);
INSERT INTO [TableFieldsSetting] ([table], [Name], [title], [Control], [Type], [otherTableName], [isManditory], [isNumeric], [rowOrder]) VALUES ('gasGrants', 'tariffTypeId', 'tariffTypeId', 'combo1', 'long', 'TariffTypes', 0, 0, 2);
INSERT INTO [TableFieldsSetting] ([table], [Name], [title], [Control], [Type], [otherTableName], [isManditory], [isNumeric], [rowOrder]) VALUES ('gasGrants', 'unitsNo', 'unitsNo', 'text', 'long', '', 0, 1, 3);
INSERT INTO [TableFieldsSetting] ([table], [Name], [title], [Control], [Type], [otherTableName], [isManditory], [isNumeric], [rowOrder]) VALUES ('gasGrants', 'pelaksabti', 'pelaksabti', 'text', 'string', '', 0, 0, 4);
INSERT INTO [TableFieldsSetting] ([table], [Name], [title], [Control], [Type], [otherTableName], [isManditory], [isNumeric], [rowOrder]) VALUES ('gasGrants', 'bodyNumber', 'bodyNumber', 'text', 'string', '', 0, 0, 5);
INSERT INTO [TableFieldsSetting] ([table], [Name], [title], [Control], [Type], [otherTableName], [isManditory], [isNumeric], [rowOrder]) VALUES ('gasGrants', 'capacity', 'capacity', 'text', 'string', '', 0, 0, 6);
INSERT INTO [TableFieldsSetting] ([table], [Name], [title], [Control], [Type], [otherTableName], [isManditory], [isNumeric], [rowOrder]) VALUES ('gasGrants', 'takingDate', 'takingDate', 'fadate', 'long', '', 0, 0, 7);
INSERT INTO [TableFieldsSetting] ([table], [Name], [title], [Control], [Type], [otherTableName], [isManditory], [isNumeric], [rowOrder]) VALUES ('gasGrants', 'price', 'price', 'text', 'long', '', 0, 1, 8);
INSERT INTO [TableFieldsSetting] ([table], [Name], [title], [Control], [Type], [otherTableName], [isManditory], [isNumeric], [rowOrder]) VALUES ('gasGrants', 'comment', 'comment', 'text', 'string', '', 0, 0, 9);
INSERT INTO [TableFieldsSetting] ([table], [Name], [title], [Control], [Type], [otherTableName], [isManditory], [isNumeric], [rowOrder]) VALUES ('phoneGrants', 'phoneNo', 'phoneNo', 'text', 'string', '', 0, 0, 1);
INSERT INTO [TableFieldsSetting] ([table], [Name], [title], [Control], [Type], [otherTableName], [isManditory], [isNumeric], [rowOrder]) VALUES ('phoneGrants', 'preCode', 'preCode', 'text', 'string', '', 0, 0, 2);
INSERT INTO [TableFieldsSetting] ([table], [Name], [title], [Control], [Type], [otherTableName], [isManditory], [isNumeric], [rowOrder]) VALUES ('phoneGrants', 'pelaksabti', 'pelaksabti', 'text', 'string', '', 0, 0, 3);
INSERT INTO [TableFieldsSetting] ([table], [Name], [title], [Control], [Type], [otherTableName], [isManditory], [isNumeric], [rowOrder]) VALUES ('phoneGrants', 'takingDate', 'takingDate', 'fadate', 'long', '', 0, 0, 4);
INSERT INTO [TableFieldsSetting] ([table], [Name], [title], [Control], [Type], [otherTableName], [isManditory], [isNumeric], [rowOrder]) VALUES ('phoneGrants', 'price', 'price', 'text', 'long', '', 0, 1, 5);
INSERT INTO [TableFieldsSetting] ([table], [Name], [title], [Control], [Type], [otherTableName], [isManditory], [isNumeric], [rowOrder]) VALUES ('phoneGrants', 'comment', 'comment', 'text', 'string', '', 0, 0, 6);
INSERT INTO [TableFieldsSetting] ([table], [Name], [title], [Control], [Type], [otherTableName], [isManditory], [isNumeric], [rowOrder]) VALUES ('mobileGrants', 'phoneNo', 'phoneNo', 'text', 'string', '', 0, 0, 1);
INSERT INTO [TableFieldsSetting] ([table], [Name], [title], [Control], [Type], [otherTableName], [isManditory], [isNumeric], [rowOrder]) VALUES ('mobileGrants', 'takingDate', 'takingDate', 'fadate', 'long', '', 0, 0, 2);
INSERT INTO [TableFieldsSetting] ([table], [Name], [title], [Control], [Type], [otherTableName], [isManditory], [isNumeric], [rowOrder]) VALUES ('mobileGrants', 'price', 'price', 'text', 'long', '', 0, 1, 3);
INSERT INTO [TableFieldsSetting] ([table], [Name], [title], [Control], [Type], [otherTableName], [isManditory], [isNumeric], [rowOrder]) VALUES ('mobileGrants', 'comment', 'comment', 'text', 'string', '', 0, 0, 4);

-- ============================================================================================
-- Staff: columns the staff forms and CF's staff members read and write
-- (frmEmployeeHokms.cs, CFStaff.cs CalculateInturanceRelated, frmInsuranceVariz.cs, SEDocWorker's
-- staff vouchers). InsuranceKind of an OtherPayment: 1 insurable (base salary), 3 overtime,
-- 4 morbidity, 5 curable disease, other free. docId: the voucher saved for the row.
-- ============================================================================================

ALTER TABLE [EmployeeHokms] ADD [HoursPerWeek] bigint NULL;
ALTER TABLE [EmployeeHokms] ADD [PricePerHour] bigint NULL;
ALTER TABLE [EmployeeHokmOtherPayments] ADD [OtherPaymentId] bigint NULL;
ALTER TABLE [EmployeeHokmOtherPayments] ADD [Amount] bigint NULL;
ALTER TABLE [OtherPayment] ADD [InsuranceKind] int NULL;
ALTER TABLE [InsuranceVariz] ADD [FiscalYearId] int NULL;
ALTER TABLE [InsuranceVariz] ADD [docId] bigint NULL;
ALTER TABLE [EmployeeSalaryPaymented] ADD [docId] bigint NULL;
