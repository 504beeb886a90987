CREATE TABLE Company (
    CompanyId INTEGER PRIMARY KEY AUTOINCREMENT,
    CompanyName TEXT NOT NULL,
    Address1 TEXT,
    Address2 TEXT,
    Address3 TEXT,
    Address4 TEXT,
    PostCode TEXT,
    Tel TEXT,
    Email TEXT,
    Website TEXT,
    CreatedOn TEXT NOT NULL,
    CreatedBy TEXT NOT NULL,
    ModifiedOn TEXT,
    ModifiedBy TEXT,
    Status INTEGER NOT NULL,
    SalesInvoiceNo INTEGER NOT NULL,
    InvoiceFooter TEXT,
    InvoiceLogoPath TEXT,
    InvoiceReport TEXT,
    InvoiceExportPath TEXT,
    SmtpServer TEXT,
    Port INTEGER,
    FromEmail TEXT,
    Password TEXT
);

CREATE TABLE Customer (
    CustomerId INTEGER PRIMARY KEY AUTOINCREMENT,
    CustomerName TEXT NOT NULL,
    Address1 TEXT,
    Address2 TEXT,
    Address3 TEXT,
    Address4 TEXT,
    PostCode TEXT,
    Tel TEXT,
    Email TEXT,
    Website TEXT,
    CreatedOn TEXT NOT NULL,
    CreatedBy TEXT NOT NULL,
    ModifiedOn TEXT,
    ModifiedBy TEXT,
    Status INTEGER NOT NULL
);

CREATE TABLE ProductCategory (
    ProductCategoryId INTEGER PRIMARY KEY AUTOINCREMENT,
    ProductCategoryName TEXT NOT NULL,
    CreatedOn TEXT NOT NULL,
    CreatedBy TEXT NOT NULL,
    ModifiedOn TEXT,
    ModifiedBy TEXT,
    Status INTEGER NOT NULL
);

CREATE TABLE Product (
    ProductId INTEGER PRIMARY KEY AUTOINCREMENT,
    ProductCategoryId INTEGER NOT NULL,
    ProductName TEXT NOT NULL,
    UnitRetailPrice DECIMAL(18,2) NOT NULL,
    VatPercentage DECIMAL(18,2) NOT NULL,
    VatInclusive INTEGER NOT NULL,
    CreatedOn TEXT NOT NULL,
    CreatedBy TEXT NOT NULL,
    ModifiedOn TEXT,
    ModifiedBy TEXT,
    Status INTEGER NOT NULL
);

CREATE TABLE SalesInvoiceHeader (
    SalesInvoiceHeaderId INTEGER PRIMARY KEY AUTOINCREMENT,
    InvoiceNo INTEGER NOT NULL,
    InvoiceDate TEXT NOT NULL,
    CompanyId INTEGER NOT NULL,
    CustomerId INTEGER NOT NULL,
    CustomerName TEXT NOT NULL,
    CustomerAddress1 TEXT NOT NULL,
    CustomerAddress2 TEXT NOT NULL,
    CustomerAddress3 TEXT NOT NULL,
    CustomerAddress4 TEXT NOT NULL,
    CustomerPostCode TEXT NOT NULL,
    InvoiceAmount DECIMAL(18,2) NOT NULL,
    VatAmount DECIMAL(18,2) NOT NULL,
    InvoiceSubAmount DECIMAL(18,2),
    CreatedOn TEXT NOT NULL,
    CreatedBy TEXT NOT NULL,
    ModifiedOn TEXT,
    ModifiedBy TEXT,
    Status INTEGER NOT NULL,
    InvoiceRef TEXT,
    Locked TEXT,
    CustomerRef TEXT,
    Note TEXT
);

CREATE TABLE SalesInvoiceDetail (
    SalesInvoiceDetailId INTEGER PRIMARY KEY AUTOINCREMENT,
    SalesInvoiceHeaderId INTEGER NOT NULL,
    ProductCategoryId INTEGER NOT NULL,
    ProductCategoryName TEXT NOT NULL,
    ProductId INTEGER NOT NULL,
    ProductName TEXT NOT NULL,
    Qty DECIMAL(18,2) NOT NULL,
    RetailUnitPrice DECIMAL(18,2) NOT NULL,
    VatPercentage DECIMAL(18,2) NOT NULL,
    VatInclusive INTEGER NOT NULL,
    VatUnitPrice DECIMAL(18,2) NOT NULL,
    RetailPriceLineTotal DECIMAL(18,2) NOT NULL,
    VatAmountLineTotal DECIMAL(18,2) NOT NULL,
    CreatedOn TEXT NOT NULL,
    CreatedBy TEXT NOT NULL,
    ModifiedOn TEXT,
    ModifiedBy TEXT
);
