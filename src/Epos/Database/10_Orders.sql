-- Orders: sales, payments, lines, refunds, cancellations, standing and delivery orders, card-terminal records.
-- Part of the point-of-sale database (run with the other scripts of this folder: cat src/Epos/Database/*.sql | mariadb).
-- Procedures take every value as a parameter; each selector value a caller in OrderData sends has a branch.
USE NewRetailDer;
SET sql_mode = 'NO_ENGINE_SUBSTITUTION';

CREATE TABLE IF NOT EXISTS tblOrder (
    `OrderID` INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
    `AssemblyAmt` DOUBLE NULL,
    `AuthCode` VARCHAR(255) NULL,
    `Change` DOUBLE NULL,
    `Collected` TINYINT(1) NULL,
    `ComputerName` VARCHAR(255) NULL,
    `CreditAmount` DOUBLE NULL,
    `CusDis` DOUBLE NULL,
    `CustomerID` INT NULL,
    `Dayy` VARCHAR(255) NULL,
    `DelAssembly` TINYINT(1) NULL,
    `DeliveryMethod` VARCHAR(255) NULL,
    `DeliveryNotes` TEXT NULL,
    `Discount` DOUBLE NULL,
    `DiscountAmount` DOUBLE NULL,
    `FitterName` VARCHAR(255) NULL,
    `FittingDate` VARCHAR(255) NULL,
    `HourTime` VARCHAR(255) NULL,
    `IsFitterCollect` TINYINT(1) NULL,
    `JobID` INT NULL,
    `ManagerID` INT NULL,
    `MemoName` VARCHAR(255) NULL,
    `OrderGuid` VARCHAR(255) NULL,
    `OrderNo` INT NULL,
    `OrderTime` VARCHAR(255) NULL,
    `OrderTypeID` INT NULL,
    `PANSeq` VARCHAR(255) NULL,
    `PaymethodCardNumber` VARCHAR(255) NULL,
    `Persons` INT NULL,
    `ReferenceName` VARCHAR(255) NULL,
    `StatusID` INT NULL,
    `TableName` VARCHAR(255) NULL,
    `TotalAmt` DOUBLE NULL,
    `TotalPaid` DOUBLE NULL,
    `TypeOfDelivery` VARCHAR(255) NULL,
    `UserID` INT NULL,
    `VatAmount` DOUBLE NULL,
    `dateOfExpiry` VARCHAR(255) NULL,
    `requestId` VARCHAR(255) NULL,
    `transactionId` VARCHAR(255) NULL,
    `transactionType` VARCHAR(255) NULL,
    `BillNo` INT NULL,
    `BillTime` VARCHAR(255) NULL,
    `RefundStatusID` INT NULL,
    `IsBack` DOUBLE NULL,
    `TeeTime` VARCHAR(255) NULL,
    `IsWeb` TINYINT(1) NOT NULL DEFAULT 0,
    `IsWebStatus` TINYINT(1) NOT NULL DEFAULT 0,
    `OrderDate` DATETIME NOT NULL DEFAULT CURRENT_TIMESTAMP,
    `RefundAmount` DOUBLE NULL,
    `StatusChanged` TINYINT(1) NOT NULL DEFAULT 0
);

CREATE TABLE IF NOT EXISTS tblOrderDetails (
    `OrderDetailID` INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
    `ActualTotal` DOUBLE NULL,
    `CategoryID` INT NULL,
    `Collected` TINYINT(1) NULL,
    `Cost` DOUBLE NULL,
    `CusDis` DOUBLE NULL,
    `DisDes` VARCHAR(255) NULL,
    `DisReasonID` INT NULL,
    `Discount` DOUBLE NULL,
    `DiscountAmt` DOUBLE NULL,
    `DiscountType` INT NULL,
    `IMEI` VARCHAR(255) NULL,
    `IsUsed` TINYINT(1) NULL,
    `Make` VARCHAR(255) NULL,
    `Model` VARCHAR(255) NULL,
    `Network` VARCHAR(255) NULL,
    `NewProduct` TINYINT(1) NULL,
    `OfferAmt` DOUBLE NULL,
    `OfferName` VARCHAR(255) NULL,
    `OfferPer` DOUBLE NULL,
    `OfferPerDis` DOUBLE NULL,
    `OfferQty` DOUBLE NULL,
    `OfferTime` INT NULL,
    `OldDis` DOUBLE NULL,
    `OrderID` INT NULL,
    `Price` DOUBLE NULL,
    `PrintLabel` TINYINT(1) NULL,
    `ProductCode` VARCHAR(255) NULL,
    `ProductID` INT NULL,
    `ProductName` VARCHAR(255) NULL,
    `Qty` DOUBLE NULL,
    `Refund` TINYINT(1) NULL,
    `SerialNo` VARCHAR(255) NULL,
    `SizeID` INT NULL,
    `StockID` INT NULL,
    `Token` INT NULL,
    `Total` DOUBLE NULL,
    `UnitPrice` DOUBLE NULL,
    `Vat` DOUBLE NULL,
    `VatAmt` DOUBLE NULL,
    `VatTypeID` INT NULL,
    `WarrantyMonths` INT NULL,
    `Weight` DOUBLE NULL,
    `DetDisabled` TINYINT(1) NULL,
    `DetRefundDisabled` TINYINT(1) NULL,
    `DetRefunded` TINYINT(1) NULL,
    `CusDisAmount` DOUBLE NULL,
    `Refunded` TINYINT(1) NOT NULL DEFAULT 0,
    `CollectedDate` DATETIME NULL
);

CREATE TABLE IF NOT EXISTS tblSplitPayment (
    `SplitID` INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
    `OrderID` INT NULL,
    `Amount` DOUBLE NULL,
    `PaymentID` INT NULL,
    `BillNo` INT NULL,
    `Total` DOUBLE NULL,
    `Refund` TINYINT(1) NULL,
    `CustomerID` INT NULL,
    `MachineName` VARCHAR(255) NULL,
    `IsBack` DOUBLE NULL,
    `Main` TINYINT(1) NULL,
    `Points` DOUBLE NULL,
    `PayDate` DATETIME NOT NULL DEFAULT CURRENT_TIMESTAMP,
    `Paid` TINYINT(1) NOT NULL DEFAULT 0
);

CREATE TABLE IF NOT EXISTS tblOrderStatus (
    `OrderStatusID` INT NOT NULL PRIMARY KEY,
    `Status` VARCHAR(100) NOT NULL,
    `IsJob` TINYINT(1) NOT NULL DEFAULT 0
);
INSERT IGNORE INTO tblOrderStatus (OrderStatusID, Status, IsJob) VALUES
    (1, 'Completed', 0), (2, 'Cancelled', 0), (3, 'Refunded', 0), (4, 'Booked In', 1), (5, 'In Progress', 1),
    (6, 'Waiting For Parts', 1), (7, 'Ready To Collect', 1), (8, 'Collected', 1), (13, 'Not Paid', 0);

CREATE TABLE IF NOT EXISTS tblOrderStock (
    `ID` INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
    `ProductID` INT NULL,
    `StockID` INT NULL,
    `OrderDetailID` INT NULL,
    `OrderID` INT NULL,
    `Qty` DOUBLE NULL
);

CREATE TABLE IF NOT EXISTS tblRefund (
    `ID` INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
    `OrderID` INT NULL,
    `RefundTime` VARCHAR(255) NULL,
    `Reason` VARCHAR(255) NULL,
    `RefundAmount` DOUBLE NULL,
    `UserID` INT NULL,
    `ComputerName` VARCHAR(255) NULL,
    `ResetOrderNo` TINYINT(1) NULL,
    `_Whole` TINYINT(1) NULL,
    `RefundDate` DATETIME NOT NULL DEFAULT CURRENT_TIMESTAMP
);

-- Only the data reset (ClearData) names it.
CREATE TABLE IF NOT EXISTS tblRefundDetails (
    `ID` INT NOT NULL AUTO_INCREMENT PRIMARY KEY
);

CREATE TABLE IF NOT EXISTS tblCancelOrders (
    `ID` INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
    `OrderID` INT NULL,
    `UserID` INT NULL,
    `Reason` VARCHAR(255) NULL,
    `CancelTime` VARCHAR(255) NULL,
    `Till` VARCHAR(255) NULL,
    `ZReport` VARCHAR(255) NULL,
    `CancelDate` DATETIME NOT NULL DEFAULT CURRENT_TIMESTAMP
);

CREATE TABLE IF NOT EXISTS tblCardDetails (
    `ID` INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
    `OrderID` INT NULL,
    `IsRefund` TINYINT(1) NULL,
    `AuthCode` VARCHAR(255) NULL,
    `PaymethodCardNumber` VARCHAR(255) NULL,
    `dateOfExpiry` VARCHAR(255) NULL,
    `transactionType` VARCHAR(255) NULL,
    `Amount` DOUBLE NULL
);

CREATE TABLE IF NOT EXISTS tblVerifoneDetails (
    `ID` INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
    `AC` TEXT NULL,
    `AID` TEXT NULL,
    `AIP` TEXT NULL,
    `ARC` TEXT NULL,
    `ATC` TEXT NULL,
    `AccountOnFile` TEXT NULL,
    `Amount` DOUBLE NULL,
    `AmtO` TEXT NULL,
    `AppEff` TEXT NULL,
    `AppExp` TEXT NULL,
    `AppSeq` TEXT NULL,
    `AuthCode` TEXT NULL,
    `AuthOnly` TEXT NULL,
    `CAPK` TEXT NULL,
    `CID` TEXT NULL,
    `CVM` TEXT NULL,
    `CVMR` TEXT NULL,
    `CaptureMethod` TEXT NULL,
    `CardAVN` TEXT NULL,
    `CardHolder` TEXT NULL,
    `CardScheme` TEXT NULL,
    `CardSchemePrintText` TEXT NULL,
    `Cashback` TEXT NULL,
    `CharitableDonation` TEXT NULL,
    `CharitableDonationReceiptText` TEXT NULL,
    `ContAuth` TEXT NULL,
    `ContactlessMSD` TEXT NULL,
    `CreditDebitMessage` TEXT NULL,
    `CryptoTxnType` TEXT NULL,
    `CurrencyAbbreviation` TEXT NULL,
    `CurrencySymbol` TEXT NULL,
    `CustomerPresent` TEXT NULL,
    `DDOL` TEXT NULL,
    `DisableCurrencySymbol` TEXT NULL,
    `Duplicate` TEXT NULL,
    `ECommerce` TEXT NULL,
    `EFTSN` TEXT NULL,
    `ExpiryDate` TEXT NULL,
    `ExtendedReceipt` TEXT NULL,
    `Footer` TEXT NULL,
    `Gratuity` TEXT NULL,
    `GratuityBoxRequired` TEXT NULL,
    `Header` TEXT NULL,
    `IACDef` TEXT NULL,
    `IACDen` TEXT NULL,
    `IACOnl` TEXT NULL,
    `IAD` TEXT NULL,
    `IsRefund` TINYINT(1) NULL,
    `KeepText1` TEXT NULL,
    `KeepText2` TEXT NULL,
    `MCC` TEXT NULL,
    `MID` TEXT NULL,
    `MainOrderID` INT NULL,
    `MkTransactionID` TEXT NULL,
    `OfflineSpendAmount` TEXT NULL,
    `PAN` TEXT NULL,
    `PTID` TEXT NULL,
    `PinEntered` TEXT NULL,
    `PrintAttempts` TEXT NULL,
    `ReceiptType` TEXT NULL,
    `Reference` TEXT NULL,
    `TACDef` TEXT NULL,
    `TACDen` TEXT NULL,
    `TACOnl` TEXT NULL,
    `TCtry` TEXT NULL,
    `TDOL` TEXT NULL,
    `TID` TEXT NULL,
    `TSI` TEXT NULL,
    `TVR` TEXT NULL,
    `TokenID` TEXT NULL,
    `TokenRegistrationOnly` TEXT NULL,
    `TokenRegistrationResult` TEXT NULL,
    `Total` TEXT NULL,
    `TrainingMode` TEXT NULL,
    `TransactionCurrencyCode` TEXT NULL,
    `TxnDateTime` TEXT NULL,
    `TxnType` TEXT NULL,
    `UN` TEXT NULL
);

CREATE TABLE IF NOT EXISTS tblEvoPrintLogs (
    `ID` INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
    `MainOrderID` INT NULL,
    `LineNumber` INT NULL,
    `LineText` TEXT NULL,
    `IsMerchent` TINYINT(1) NULL,
    `IsRefund` TINYINT(1) NULL
);

CREATE TABLE IF NOT EXISTS tblTeya (
    `ID` INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
    `OrderId` INT NULL,
    `PaymentReqID` VARCHAR(255) NULL,
    `ApplicationID` VARCHAR(255) NULL,
    `GatewayID` VARCHAR(255) NULL,
    `TransactionID` VARCHAR(255) NULL,
    `transactionInfo` VARCHAR(255) NULL,
    `IsRefund` TINYINT(1) NULL
);

CREATE TABLE IF NOT EXISTS tblCashToManager (
    `ID` INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
    `ManagerID` INT NULL,
    `OrderID` INT NULL,
    `UserId` INT NULL,
    `CashAmount` DOUBLE NULL,
    `Tillname` VARCHAR(255) NULL,
    `CashDate` DATETIME NOT NULL DEFAULT CURRENT_TIMESTAMP
);

CREATE TABLE IF NOT EXISTS tblPaxDetails (
    `ID` INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
    `MainOrderID` INT NULL,
    `TransactionInfo` TEXT NULL,
    `IsRefund` TINYINT(1) NULL
);

CREATE TABLE IF NOT EXISTS tblStandOrder (
    `OrderID` INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
    `AuthCode` VARCHAR(255) NULL,
    `Change` DOUBLE NULL,
    `Collected` TINYINT(1) NULL,
    `ComputerName` VARCHAR(255) NULL,
    `CreditAmount` DOUBLE NULL,
    `CusDis` DOUBLE NULL,
    `CustomerID` INT NULL,
    `Dayy` VARCHAR(255) NULL,
    `DeliveryDate` VARCHAR(255) NULL,
    `Discount` DOUBLE NULL,
    `DiscountAmount` DOUBLE NULL,
    `HourTime` VARCHAR(255) NULL,
    `IsDelivery` TINYINT(1) NULL,
    `JobID` INT NULL,
    `ManagerID` INT NULL,
    `OrderNo` INT NULL,
    `OrderTime` VARCHAR(255) NULL,
    `OrderTypeID` INT NULL,
    `PANSeq` VARCHAR(255) NULL,
    `PaymethodCardNumber` VARCHAR(255) NULL,
    `Persons` INT NULL,
    `StatusID` INT NULL,
    `TableName` VARCHAR(255) NULL,
    `TotalAmt` DOUBLE NULL,
    `TotalPaid` DOUBLE NULL,
    `UserID` INT NULL,
    `VatAmount` DOUBLE NULL,
    `dateOfExpiry` VARCHAR(255) NULL,
    `requestId` VARCHAR(255) NULL,
    `transactionId` VARCHAR(255) NULL,
    `transactionType` VARCHAR(255) NULL,
    `BillNo` INT NULL,
    `OrderDate` DATETIME NOT NULL DEFAULT CURRENT_TIMESTAMP
);

CREATE TABLE IF NOT EXISTS tblStandOrderDetails (
    `OrderDetailID` INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
    `ActualTotal` DOUBLE NULL,
    `CategoryID` INT NULL,
    `Collected` TINYINT(1) NULL,
    `Cost` DOUBLE NULL,
    `CusDis` DOUBLE NULL,
    `DisDes` VARCHAR(255) NULL,
    `DisReasonID` INT NULL,
    `Discount` DOUBLE NULL,
    `DiscountAmt` DOUBLE NULL,
    `DiscountType` INT NULL,
    `NewProduct` TINYINT(1) NULL,
    `OfferAmt` DOUBLE NULL,
    `OfferName` VARCHAR(255) NULL,
    `OfferPer` DOUBLE NULL,
    `OfferPerDis` DOUBLE NULL,
    `OfferQty` DOUBLE NULL,
    `OfferTime` INT NULL,
    `OldDis` DOUBLE NULL,
    `OrderID` INT NULL,
    `Price` DOUBLE NULL,
    `PrintLabel` TINYINT(1) NULL,
    `ProductCode` VARCHAR(255) NULL,
    `ProductID` INT NULL,
    `ProductName` VARCHAR(255) NULL,
    `Qty` DOUBLE NULL,
    `Refund` TINYINT(1) NULL,
    `StockID` INT NULL,
    `Token` INT NULL,
    `Total` DOUBLE NULL,
    `UnitPrice` DOUBLE NULL,
    `Vat` DOUBLE NULL,
    `VatAmt` DOUBLE NULL,
    `Weight` DOUBLE NULL
);

CREATE TABLE IF NOT EXISTS tblStandSchedule (
    `ID` INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
    `StandOrderID` INT NULL,
    `CustomerID` INT NULL,
    `ScheduleID` INT NULL,
    `MainOrderID` INT NULL
);
DELIMITER //
CREATE OR REPLACE PROCEDURE sp_Order(
    IN `id1` INT,
    IN `ActualTotal` DOUBLE,
    IN `Amount` DOUBLE,
    IN `AssemblyAmt` DOUBLE,
    IN `AuthCode` VARCHAR(500),
    IN `Barcode` VARCHAR(500),
    IN `BillNo` INT,
    IN `BillTime` VARCHAR(500),
    IN `CategoryID` INT,
    IN `Change` DOUBLE,
    IN `Collected` TINYINT(1),
    IN `ComputerName` VARCHAR(500),
    IN `Cost` DOUBLE,
    IN `CreditAmount` DOUBLE,
    IN `CusDis` DOUBLE,
    IN `CusDisAmount` DOUBLE,
    IN `CustomerID` INT,
    IN `dateOfExpiry` VARCHAR(500),
    IN `Dayy` VARCHAR(500),
    IN `DelAssembly` TINYINT(1),
    IN `DeliveryMethod` VARCHAR(500),
    IN `DeliveryNotes` TEXT,
    IN `DetDisabled` TINYINT(1),
    IN `DetRefundDisabled` TINYINT(1),
    IN `DetRefunded` TINYINT(1),
    IN `Discount` DOUBLE,
    IN `DiscountAmount` DOUBLE,
    IN `DiscountAmt` DOUBLE,
    IN `DiscountType` INT,
    IN `DisDes` VARCHAR(500),
    IN `DisReasonID` INT,
    IN `FitterName` VARCHAR(500),
    IN `FittingDate` VARCHAR(500),
    IN `From` DATETIME,
    IN `HourTime` VARCHAR(500),
    IN `ID` INT,
    IN `IMEI` VARCHAR(500),
    IN `IsBack` DOUBLE,
    IN `IsFitterCollect` TINYINT(1),
    IN `IsRefund` TINYINT(1),
    IN `IsUsed` TINYINT(1),
    IN `JobID` INT,
    IN `MachineName` VARCHAR(500),
    IN `Main` TINYINT(1),
    IN `MainOrderID` INT,
    IN `Make` VARCHAR(500),
    IN `ManagerID` INT,
    IN `MemoName` VARCHAR(500),
    IN `Model` VARCHAR(500),
    IN `Network` VARCHAR(500),
    IN `NewProduct` TINYINT(1),
    IN `OfferAmt` DOUBLE,
    IN `OfferName` VARCHAR(500),
    IN `OfferPer` DOUBLE,
    IN `OfferPerDis` DOUBLE,
    IN `OfferQty` DOUBLE,
    IN `OfferTime` INT,
    IN `OldDis` DOUBLE,
    INOUT `OrderDetailID` INT,
    IN `OrderDetID` INT,
    IN `OrderGuid` VARCHAR(500),
    INOUT `OrderID` INT,
    IN `OrderNo` INT,
    IN `OrderTime` VARCHAR(500),
    IN `OrderTypeID` INT,
    IN `PANSeq` VARCHAR(500),
    IN `PaymentID` INT,
    IN `PaymethodCardNumber` VARCHAR(500),
    IN `Persons` INT,
    IN `PO` INT,
    IN `Points` DOUBLE,
    IN `PRef` INT,
    IN `Price` DOUBLE,
    IN `PrintLabel` TINYINT(1),
    IN `ProductCode` VARCHAR(500),
    IN `ProductID` INT,
    IN `ProductName` VARCHAR(500),
    IN `Qty` DOUBLE,
    IN `ReadColor` TINYINT(1),
    IN `ReferenceName` VARCHAR(500),
    IN `Refund` TINYINT(1),
    IN `RefundStatusID` INT,
    IN `requestId` VARCHAR(500),
    IN `SerialNo` VARCHAR(500),
    IN `SizeID` INT,
    IN `SplitID` INT,
    IN `StatusID` INT,
    IN `StockID` INT,
    IN `TableName` VARCHAR(500),
    IN `TeeTime` VARCHAR(500),
    IN `To` DATETIME,
    IN `Token` INT,
    IN `Total` DOUBLE,
    IN `TotalAmt` DOUBLE,
    IN `TotalPaid` DOUBLE,
    IN `transactionId` VARCHAR(500),
    IN `TransactionInfo` TEXT,
    IN `transactionType` VARCHAR(500),
    IN `TypeOfDelivery` VARCHAR(500),
    IN `UnitPrice` DOUBLE,
    IN `UserID` INT,
    IN `Vat` DOUBLE,
    IN `VatAmount` DOUBLE,
    IN `VatAmt` DOUBLE,
    IN `VatTypeID` INT,
    IN `WarrantyMonths` INT,
    IN `Weight` DOUBLE)
BEGIN
    -- Sale header (full checkout): the new key comes back in @OrderID.
    IF id1 = 1 THEN
        INSERT INTO tblOrder (`AssemblyAmt`, `AuthCode`, `Change`, `Collected`, `ComputerName`, `CreditAmount`, `CusDis`, `CustomerID`, `Dayy`, `DelAssembly`, `DeliveryMethod`, `DeliveryNotes`, `Discount`, `DiscountAmount`, `FitterName`, `FittingDate`, `HourTime`, `IsFitterCollect`, `JobID`, `ManagerID`, `MemoName`, `OrderGuid`, `OrderNo`, `OrderTime`, `OrderTypeID`, `PANSeq`, `PaymethodCardNumber`, `Persons`, `ReferenceName`, `StatusID`, `TableName`, `TotalAmt`, `TotalPaid`, `TypeOfDelivery`, `UserID`, `VatAmount`, `dateOfExpiry`, `requestId`, `transactionId`, `transactionType`)
            VALUES (`AssemblyAmt`, `AuthCode`, `Change`, `Collected`, `ComputerName`, `CreditAmount`, `CusDis`, `CustomerID`, `Dayy`, `DelAssembly`, `DeliveryMethod`, `DeliveryNotes`, `Discount`, `DiscountAmount`, `FitterName`, `FittingDate`, `HourTime`, `IsFitterCollect`, `JobID`, `ManagerID`, `MemoName`, `OrderGuid`, `OrderNo`, `OrderTime`, `OrderTypeID`, `PANSeq`, `PaymethodCardNumber`, `Persons`, `ReferenceName`, `StatusID`, `TableName`, `TotalAmt`, `TotalPaid`, `TypeOfDelivery`, `UserID`, `VatAmount`, `dateOfExpiry`, `requestId`, `transactionId`, `transactionType`);
        SET OrderID = LAST_INSERT_ID();
    -- One payment (split) of an order; Refund marks the payments paid back by a refund.
    ELSEIF id1 = 2 THEN
        INSERT INTO tblSplitPayment (OrderID, Amount, PaymentID, BillNo, Total, Refund, CustomerID, MachineName, IsBack)
            VALUES (MainOrderID, Amount, PaymentID, BillNo, Total, IFNULL(Refund, 0), CustomerID, MachineName, IsBack);
    -- One order line: the new key comes back in @OrderDetailID.
    ELSEIF id1 = 3 THEN
        INSERT INTO tblOrderDetails (`ActualTotal`, `CategoryID`, `Collected`, `Cost`, `CusDis`, `DisDes`, `DisReasonID`, `Discount`, `DiscountAmt`, `DiscountType`, `IMEI`, `IsUsed`, `Make`, `Model`, `Network`, `NewProduct`, `OfferAmt`, `OfferName`, `OfferPer`, `OfferPerDis`, `OfferQty`, `OfferTime`, `OldDis`, `OrderID`, `Price`, `PrintLabel`, `ProductCode`, `ProductID`, `ProductName`, `Qty`, `Refund`, `SerialNo`, `SizeID`, `StockID`, `Token`, `Total`, `UnitPrice`, `Vat`, `VatAmt`, `VatTypeID`, `WarrantyMonths`, `Weight`)
            VALUES (`ActualTotal`, `CategoryID`, `Collected`, `Cost`, `CusDis`, `DisDes`, `DisReasonID`, `Discount`, `DiscountAmt`, `DiscountType`, `IMEI`, `IsUsed`, `Make`, `Model`, `Network`, `NewProduct`, `OfferAmt`, `OfferName`, `OfferPer`, `OfferPerDis`, `OfferQty`, `OfferTime`, `OldDis`, `OrderID`, `Price`, `PrintLabel`, `ProductCode`, `ProductID`, `ProductName`, `Qty`, `Refund`, `SerialNo`, `SizeID`, `StockID`, `Token`, `Total`, `UnitPrice`, `Vat`, `VatAmt`, `VatTypeID`, `WarrantyMonths`, `Weight`);
        SET OrderDetailID = LAST_INSERT_ID();
    -- The header of an order saved without payments, rewritten.
    ELSEIF id1 = 4 THEN
        UPDATE tblOrder o SET o.OrderNo = OrderNo, o.OrderTime = OrderTime, o.StatusID = StatusID, o.UserID = UserID,
            o.TotalAmt = TotalAmt, o.TotalPaid = TotalPaid, o.`Change` = `Change`, o.VatAmount = VatAmount,
            o.DiscountAmount = DiscountAmount, o.ComputerName = ComputerName, o.CustomerID = CustomerID, o.ManagerID = ManagerID,
            o.OrderTypeID = OrderTypeID, o.TableName = TableName, o.Persons = Persons, o.Dayy = Dayy, o.HourTime = HourTime,
            o.Collected = Collected, o.CusDis = CusDis, o.Discount = Discount, o.StatusChanged = 1
        WHERE o.OrderID = OrderID;
    -- All lines of an order (cancellation reads ProductID, Qty, SizeID).
    ELSEIF id1 = 8 OR id1 = 57 THEN
        SELECT d.*, d.Qty AS MainQty FROM tblOrderDetails d WHERE d.OrderID = OrderID ORDER BY d.OrderDetailID;
    -- Order status.
    ELSEIF id1 = 9 THEN
        UPDATE tblOrder o SET o.StatusID = StatusID, o.StatusChanged = 1 WHERE o.OrderID = OrderID;
    -- Payment methods (payment types).
    ELSEIF id1 = 11 THEN
        SELECT p.PayID, p.PayID AS PaymentID, p.PayMethod, p.PayMethod AS PaymentMethod FROM tblPaymentType p ORDER BY p.PayID;
    -- Payments of an order made with one payment type.
    ELSEIF id1 = 15 THEN
        SELECT s.* FROM tblSplitPayment s WHERE s.OrderID = OrderID AND s.PaymentID = PaymentID AND s.Refund = 0;
    -- A payment's amount (and, when sent, its payment type).
    ELSEIF id1 = 16 THEN
        UPDATE tblSplitPayment s SET s.Amount = Amount, s.PaymentID = IFNULL(PaymentID, s.PaymentID) WHERE s.SplitID = SplitID;
    -- A payment's type.
    ELSEIF id1 = 18 THEN
        UPDATE tblSplitPayment s SET s.PaymentID = PaymentID WHERE s.SplitID = SplitID;
    -- Order status and the time the bill was settled.
    ELSEIF id1 = 20 THEN
        UPDATE tblOrder o SET o.StatusID = StatusID, o.BillTime = BillTime, o.StatusChanged = 1 WHERE o.OrderID = OrderID;
    -- Statuses a repair job can take.
    ELSEIF id1 = 21 THEN
        SELECT s.OrderStatusID, s.Status FROM tblOrderStatus s WHERE s.IsJob = 1 ORDER BY s.OrderStatusID;
    -- Sales not yet sent to the web shop.
    ELSEIF id1 = 22 THEN
        SELECT o.*, o.PaymethodCardNumber AS CardNo FROM tblOrder o WHERE o.IsWeb = 0 AND IFNULL(o.RefundStatusID, 0) = 0 ORDER BY o.OrderID;
    -- Lines of an order for the web shop: sold lines (23), refund lines (92).
    ELSEIF id1 = 23 OR id1 = 92 THEN
        SELECT d.* FROM tblOrderDetails d WHERE d.OrderID = OrderID AND d.Refund = IF(id1 = 92, 1, 0) ORDER BY d.OrderDetailID;
    -- Payments of an order: sale (24, 59), refund (93).
    ELSEIF id1 = 24 OR id1 = 59 OR id1 = 93 THEN
        SELECT s.* FROM tblSplitPayment s WHERE s.OrderID = OrderID AND s.Refund = IF(id1 = 93, 1, 0) ORDER BY s.SplitID;
    -- The order has been sent to the web shop.
    ELSEIF id1 = 25 THEN
        UPDATE tblOrder o SET o.IsWeb = 1, o.IsWebStatus = 1, o.StatusChanged = 0 WHERE o.OrderID = OrderID;
    -- Sent orders whose status changed since.
    ELSEIF id1 = 28 THEN
        SELECT o.*, o.PaymethodCardNumber AS CardNo FROM tblOrder o WHERE o.IsWeb = 1 AND o.StatusChanged = 1 ORDER BY o.OrderID;
    -- The status change has been sent to the web shop.
    ELSEIF id1 = 29 THEN
        UPDATE tblOrder o SET o.IsWebStatus = 1, o.StatusChanged = 0 WHERE o.OrderID = OrderID;
    -- All orders.
    ELSEIF id1 = 40 THEN
        SELECT o.*, o.PaymethodCardNumber AS CardNo, st.Status FROM tblOrder o LEFT JOIN tblOrderStatus st ON st.OrderStatusID = o.StatusID ORDER BY o.OrderID DESC;
    -- Order collected or not.
    ELSEIF id1 = 42 THEN
        UPDATE tblOrder o SET o.Collected = Collected WHERE o.OrderID = OrderID;
    -- A partly refunded line keeps what was not refunded.
    ELSEIF id1 = 45 THEN
        UPDATE tblOrderDetails d SET d.CategoryID = CategoryID, d.ProductID = ProductID, d.Qty = Qty, d.ProductName = ProductName,
            d.Price = Price, d.Total = Total, d.Vat = Vat, d.VatAmt = VatAmt, d.Discount = Discount, d.DiscountAmt = DiscountAmt,
            d.OfferTime = OfferTime, d.OfferQty = OfferQty, d.OfferAmt = OfferAmt, d.OldDis = OldDis, d.Weight = Weight,
            d.OfferName = OfferName, d.ActualTotal = ActualTotal, d.Cost = Cost, d.DisDes = DisDes, d.DisReasonID = DisReasonID,
            d.CusDisAmount = CusDisAmount
        WHERE d.OrderDetailID = OrderDetailID;
    -- Token lines of an order (one line when OrderDetID is set).
    ELSEIF id1 = 48 THEN
        SELECT d.* FROM tblOrderDetails d WHERE d.OrderID = OrderID AND (IFNULL(OrderDetID, 0) = 0 OR d.OrderDetailID = OrderDetID)
            AND IFNULL(d.Token, 0) > 0 ORDER BY d.OrderDetailID;
    -- Delete an order with its lines and payments (60), or an order left in the queue, which took no payment (83).
    ELSEIF id1 = 60 OR id1 = 83 THEN
        DELETE FROM tblSplitPayment WHERE tblSplitPayment.OrderID = OrderID;
        DELETE FROM tblOrderDetails WHERE tblOrderDetails.OrderID = OrderID;
        DELETE FROM tblOrder WHERE tblOrder.OrderID = OrderID;
    -- Orders between two dates.
    ELSEIF id1 = 62 THEN
        SELECT o.*, o.PaymethodCardNumber AS CardNo, st.Status FROM tblOrder o LEFT JOIN tblOrderStatus st ON st.OrderStatusID = o.StatusID
        WHERE o.OrderDate >= `From` AND o.OrderDate <= `To` ORDER BY o.OrderID DESC;
    -- The first payment of an order.
    ELSEIF id1 = 63 THEN
        SELECT s.* FROM tblSplitPayment s WHERE s.OrderID = OrderID AND s.Refund = 0 ORDER BY s.SplitID LIMIT 1;
    -- The payment of an order left on the customer's account (payment type 5) and not yet paid.
    ELSEIF id1 = 64 THEN
        SELECT s.* FROM tblSplitPayment s WHERE s.OrderID = OrderID AND s.PaymentID = 5 AND s.Paid = 0 AND s.Refund = 0 ORDER BY s.SplitID LIMIT 1;
    -- One order.
    ELSEIF id1 = 65 OR id1 = 66 THEN
        SELECT o.*, o.PaymethodCardNumber AS CardNo, st.Status, c.Name AS CustomerName
        FROM tblOrder o LEFT JOIN tblOrderStatus st ON st.OrderStatusID = o.StatusID LEFT JOIN tblCustomer c ON c.CustomerID = o.CustomerID
        WHERE o.OrderID = OrderID;
    -- Orders to collect, by date.
    ELSEIF id1 = 67 THEN
        SELECT o.OrderID, o.OrderNo, o.OrderDate, o.OrderTime, o.CustomerID, o.TotalAmt, o.TotalPaid, o.Collected, o.FittingDate
        FROM tblOrder o WHERE IFNULL(o.Collected, 0) = 0 AND DATE(o.OrderDate) >= DATE(`From`) AND DATE(o.OrderDate) <= DATE(`To`) ORDER BY o.OrderID;
    -- A line collected or not.
    ELSEIF id1 = 68 THEN
        UPDATE tblOrderDetails d SET d.Collected = Collected, d.CollectedDate = IF(Collected, NOW(), NULL) WHERE d.OrderDetailID = OrderDetailID;
    -- The payment of an order made with one payment type.
    ELSEIF id1 = 69 THEN
        SELECT s.* FROM tblSplitPayment s WHERE s.OrderID = OrderID AND s.PaymentID = PaymentID AND s.Refund = 0 ORDER BY s.SplitID LIMIT 1;
    -- Link a customer to an order.
    ELSEIF id1 = 70 THEN
        UPDATE tblOrder o SET o.CustomerID = CustomerID WHERE o.OrderID = OrderID;
    -- Link a customer to an order's payments of one type, with the points they earned or spent.
    ELSEIF id1 = 71 THEN
        UPDATE tblSplitPayment s SET s.CustomerID = CustomerID, s.Points = Points WHERE s.OrderID = OrderID AND s.PaymentID = PaymentID AND s.Refund = 0;
    -- Orders holding a product code.
    ELSEIF id1 = 72 THEN
        SELECT o.OrderID, o.OrderNo, o.OrderDate, o.OrderTime, d.ProductName, d.Qty, d.Total, o.CustomerID
        FROM tblOrder o JOIN tblOrderDetails d ON d.OrderID = o.OrderID WHERE d.ProductCode = Barcode ORDER BY o.OrderID DESC;
    -- An account payment settled.
    ELSEIF id1 = 73 THEN
        UPDATE tblSplitPayment s SET s.Paid = 1, s.Main = IFNULL(Main, 0) WHERE s.SplitID = SplitID;
    -- A refund line (the part of a line given back): the new key comes back in @OrderDetailID.
    ELSEIF id1 = 74 THEN
        INSERT INTO tblOrderDetails (`ActualTotal`, `CategoryID`, `Collected`, `Cost`, `CusDis`, `DetRefundDisabled`, `DisDes`, `DisReasonID`, `Discount`, `DiscountAmt`, `DiscountType`, `NewProduct`, `OfferAmt`, `OfferName`, `OfferPer`, `OfferPerDis`, `OfferQty`, `OfferTime`, `OldDis`, `OrderID`, `Price`, `PrintLabel`, `ProductCode`, `ProductID`, `ProductName`, `Qty`, `Refund`, `Token`, `Total`, `UnitPrice`, `Vat`, `VatAmt`, `Weight`)
            VALUES (`ActualTotal`, `CategoryID`, `Collected`, `Cost`, `CusDis`, `DetRefundDisabled`, `DisDes`, `DisReasonID`, `Discount`, `DiscountAmt`, `DiscountType`, `NewProduct`, `OfferAmt`, `OfferName`, `OfferPer`, `OfferPerDis`, `OfferQty`, `OfferTime`, `OldDis`, `OrderID`, `Price`, `PrintLabel`, `ProductCode`, `ProductID`, `ProductName`, `Qty`, `Refund`, `Token`, `Total`, `UnitPrice`, `Vat`, `VatAmt`, `Weight`);
        SET OrderDetailID = LAST_INSERT_ID();
    -- The order refunded as a whole.
    ELSEIF id1 = 75 THEN
        UPDATE tblOrder o SET o.RefundStatusID = RefundStatusID, o.RefundAmount = TotalAmt, o.StatusChanged = 1 WHERE o.OrderID = OrderID;
    -- Before a whole refund: the order's earlier refund payments are cleared, as they are written again.
    ELSEIF id1 = 76 THEN
        DELETE FROM tblSplitPayment WHERE tblSplitPayment.OrderID = OrderID AND tblSplitPayment.Refund = 1;
    -- Refunded lines of an order.
    ELSEIF id1 = 77 THEN
        SELECT d.* FROM tblOrderDetails d WHERE d.OrderID = OrderID AND (d.Refund = 1 OR d.Refunded = 1) ORDER BY d.OrderDetailID;
    -- A whole line refunded in a partial refund.
    ELSEIF id1 = 78 THEN
        UPDATE tblOrderDetails d SET d.Refunded = 1, d.DetRefunded = DetRefunded WHERE d.OrderDetailID = OrderDetailID;
    -- Payments of an order for the receipt, with the payment type's name: sale (79), refund (80).
    ELSEIF id1 = 79 OR id1 = 80 THEN
        SELECT s.*, p.PayMethod FROM tblSplitPayment s LEFT JOIN tblPaymentType p ON p.PayID = s.PaymentID
        WHERE s.OrderID = OrderID AND s.Refund = IF(id1 = 80, 1, 0) ORDER BY s.SplitID;
    -- Lines of an order not refunded.
    ELSEIF id1 = 81 OR id1 = 104 THEN
        SELECT d.*, d.Qty AS MainQty FROM tblOrderDetails d WHERE d.OrderID = OrderID AND d.Refund = 0 AND d.Refunded = 0 ORDER BY d.OrderDetailID;
    -- A line refunded in a whole refund; DetDisabled marks it damaged.
    ELSEIF id1 = 82 THEN
        UPDATE tblOrderDetails d SET d.Refunded = 1, d.DetDisabled = DetDisabled WHERE d.OrderDetailID = OrderDetailID;
    -- The last order, for the receipt.
    ELSEIF id1 = 84 THEN
        SELECT o.*, o.PaymethodCardNumber AS CardNo, st.Status, c.Name AS CustomerName
        FROM tblOrder o LEFT JOIN tblOrderStatus st ON st.OrderStatusID = o.StatusID LEFT JOIN tblCustomer c ON c.CustomerID = o.CustomerID
        ORDER BY o.OrderID DESC LIMIT 1;
    -- One order for the web shop: sale (85), refunded (91).
    ELSEIF id1 = 85 OR id1 = 91 THEN
        SELECT o.*, o.PaymethodCardNumber AS CardNo FROM tblOrder o WHERE o.OrderID = OrderID AND (id1 = 85 OR IFNULL(o.RefundStatusID, 0) > 0);
    -- Every order status.
    ELSEIF id1 = 86 THEN
        SELECT s.OrderStatusID, s.Status FROM tblOrderStatus s ORDER BY s.OrderStatusID;
    -- The orders of a repair job.
    ELSEIF id1 = 88 THEN
        SELECT o.*, o.PaymethodCardNumber AS CardNo, st.Status, c.Name AS CustomerName
        FROM tblOrder o LEFT JOIN tblOrderStatus st ON st.OrderStatusID = o.StatusID LEFT JOIN tblCustomer c ON c.CustomerID = o.CustomerID
        WHERE o.JobID = JoBID ORDER BY o.OrderID;
    -- The header after a partial refund.
    ELSEIF id1 = 89 THEN
        UPDATE tblOrder o SET o.OrderNo = OrderNo, o.OrderTime = OrderTime, o.StatusID = StatusID, o.UserID = UserID,
            o.TotalAmt = TotalAmt, o.TotalPaid = TotalPaid, o.`Change` = `Change`, o.VatAmount = VatAmount,
            o.DiscountAmount = DiscountAmount, o.ComputerName = ComputerName, o.CustomerID = CustomerID, o.CusDis = CusDis,
            o.RefundStatusID = Discount, o.RefundAmount = IsBack, o.StatusChanged = 1
        WHERE o.OrderID = OrderID;
    -- An order header saved without payments: the new key comes back in @OrderID.
    ELSEIF id1 = 90 THEN
        INSERT INTO tblOrder (`AuthCode`, `Change`, `Collected`, `ComputerName`, `CreditAmount`, `CusDis`, `CustomerID`, `Dayy`, `Discount`, `DiscountAmount`, `HourTime`, `JobID`, `OrderNo`, `OrderTime`, `OrderTypeID`, `PANSeq`, `PaymethodCardNumber`, `Persons`, `StatusID`, `TableName`, `TeeTime`, `TotalAmt`, `TotalPaid`, `UserID`, `VatAmount`, `dateOfExpiry`, `requestId`, `transactionId`, `transactionType`)
            VALUES (`AuthCode`, `Change`, `Collected`, `ComputerName`, `CreditAmount`, `CusDis`, `CustomerID`, `Dayy`, `Discount`, `DiscountAmount`, `HourTime`, `JobID`, `OrderNo`, `OrderTime`, `OrderTypeID`, `PANSeq`, `PaymethodCardNumber`, `Persons`, `StatusID`, `TableName`, `TeeTime`, `TotalAmt`, `TotalPaid`, `UserID`, `VatAmount`, `dateOfExpiry`, `requestId`, `transactionId`, `transactionType`);
        SET OrderID = LAST_INSERT_ID();
    -- Orders with a memo between two dates.
    ELSEIF id1 = 94 THEN
        SELECT o.*, o.PaymethodCardNumber AS CardNo FROM tblOrder o
        WHERE IFNULL(o.MemoName, '') <> '' AND o.OrderDate >= `From` AND o.OrderDate <= `To` ORDER BY o.OrderID DESC;
    -- Payments of an order, sale and refund.
    ELSEIF id1 = 95 THEN
        SELECT s.* FROM tblSplitPayment s WHERE s.OrderID = OrderID ORDER BY s.SplitID;
    -- The last sold line with a product code.
    ELSEIF id1 = 96 THEN
        SELECT d.*, d.Qty AS MainQty FROM tblOrderDetails d WHERE d.ProductCode = Barcode AND d.Refund = 0 ORDER BY d.OrderDetailID DESC LIMIT 1;
    -- The stock batch a line was taken from.
    ELSEIF id1 = 97 THEN
        UPDATE tblOrderDetails d SET d.StockID = ID WHERE d.OrderDetailID = OrderDetailID;
    -- Fitter and fitting date of an order.
    ELSEIF id1 = 98 THEN
        UPDATE tblOrder o SET o.FitterName = FitterName, o.FittingDate = FittingDate, o.IsFitterCollect = IsFitterCollect WHERE o.OrderID = OrderID;
    -- Card-terminal text of a sale or refund.
    ELSEIF id1 = 105 THEN
        INSERT INTO tblPaxDetails (MainOrderID, TransactionInfo, IsRefund) VALUES (MainOrderID, TransactionInfo, IsRefund);
    END IF;
END//
DELIMITER ;
DELIMITER //
CREATE OR REPLACE PROCEDURE sp_OrderStand(
    IN `id1` INT,
    IN `ActualTotal` DOUBLE,
    IN `AuthCode` VARCHAR(500),
    IN `BillNo` INT,
    IN `CategoryID` INT,
    IN `Change` DOUBLE,
    IN `Collected` TINYINT(1),
    IN `ComputerName` VARCHAR(500),
    IN `Cost` DOUBLE,
    IN `CreditAmount` DOUBLE,
    IN `CusDis` DOUBLE,
    IN `CustomerID` INT,
    IN `dateOfExpiry` VARCHAR(500),
    IN `Dayy` VARCHAR(500),
    IN `DeliveryDate` VARCHAR(500),
    IN `Discount` DOUBLE,
    IN `DiscountAmount` DOUBLE,
    IN `DiscountAmt` DOUBLE,
    IN `DiscountType` INT,
    IN `DisDes` VARCHAR(500),
    IN `DisReasonID` INT,
    IN `From` DATE,
    IN `HourTime` VARCHAR(500),
    IN `IsDelivery` TINYINT(1),
    IN `JobID` INT,
    IN `MainOrderID` INT,
    IN `ManagerID` INT,
    IN `NewProduct` TINYINT(1),
    IN `OfferAmt` DOUBLE,
    IN `OfferName` VARCHAR(500),
    IN `OfferPer` DOUBLE,
    IN `OfferPerDis` DOUBLE,
    IN `OfferQty` DOUBLE,
    IN `OfferTime` INT,
    IN `OldDis` DOUBLE,
    INOUT `OrderDetailID` INT,
    INOUT `OrderID` INT,
    IN `OrderNo` INT,
    IN `OrderTime` VARCHAR(500),
    IN `OrderTypeID` INT,
    IN `PANSeq` VARCHAR(500),
    IN `PaymethodCardNumber` VARCHAR(500),
    IN `Persons` INT,
    IN `PO` INT,
    IN `Price` DOUBLE,
    IN `PrintLabel` TINYINT(1),
    IN `ProductCode` VARCHAR(500),
    IN `ProductID` INT,
    IN `ProductName` VARCHAR(500),
    IN `Qty` DOUBLE,
    IN `Refund` TINYINT(1),
    IN `requestId` VARCHAR(500),
    IN `ScheduleID` INT,
    IN `StandOrderID` INT,
    IN `StatusID` INT,
    IN `StockID` INT,
    IN `TableName` VARCHAR(500),
    IN `To` DATE,
    IN `Token` INT,
    IN `Total` DOUBLE,
    IN `TotalAmt` DOUBLE,
    IN `TotalPaid` DOUBLE,
    IN `transactionId` VARCHAR(500),
    IN `transactionType` VARCHAR(500),
    IN `UnitPrice` DOUBLE,
    IN `UserID` INT,
    IN `Vat` DOUBLE,
    IN `VatAmount` DOUBLE,
    IN `VatAmt` DOUBLE,
    IN `Weight` DOUBLE)
BEGIN
    -- Standing or delivery order header: the new key comes back in @OrderID.
    IF id1 = 1 THEN
        INSERT INTO tblStandOrder (`AuthCode`, `Change`, `Collected`, `ComputerName`, `CreditAmount`, `CusDis`, `CustomerID`, `Dayy`, `DeliveryDate`, `Discount`, `DiscountAmount`, `HourTime`, `IsDelivery`, `JobID`, `ManagerID`, `OrderNo`, `OrderTime`, `OrderTypeID`, `PANSeq`, `PaymethodCardNumber`, `Persons`, `StatusID`, `TableName`, `TotalAmt`, `TotalPaid`, `UserID`, `VatAmount`, `dateOfExpiry`, `requestId`, `transactionId`, `transactionType`)
            VALUES (`AuthCode`, `Change`, `Collected`, `ComputerName`, `CreditAmount`, `CusDis`, `CustomerID`, `Dayy`, `DeliveryDate`, `Discount`, `DiscountAmount`, `HourTime`, `IsDelivery`, `JobID`, `ManagerID`, `OrderNo`, `OrderTime`, `OrderTypeID`, `PANSeq`, `PaymethodCardNumber`, `Persons`, `StatusID`, `TableName`, `TotalAmt`, `TotalPaid`, `UserID`, `VatAmount`, `dateOfExpiry`, `requestId`, `transactionId`, `transactionType`);
        SET OrderID = LAST_INSERT_ID();
    -- One line of a standing or delivery order: the new key comes back in @OrderDetailID.
    ELSEIF id1 = 2 THEN
        INSERT INTO tblStandOrderDetails (`ActualTotal`, `CategoryID`, `Collected`, `Cost`, `CusDis`, `DisDes`, `DisReasonID`, `Discount`, `DiscountAmt`, `DiscountType`, `NewProduct`, `OfferAmt`, `OfferName`, `OfferPer`, `OfferPerDis`, `OfferQty`, `OfferTime`, `OldDis`, `OrderID`, `Price`, `PrintLabel`, `ProductCode`, `ProductID`, `ProductName`, `Qty`, `Refund`, `StockID`, `Token`, `Total`, `UnitPrice`, `Vat`, `VatAmt`, `Weight`)
            VALUES (`ActualTotal`, `CategoryID`, `Collected`, `Cost`, `CusDis`, `DisDes`, `DisReasonID`, `Discount`, `DiscountAmt`, `DiscountType`, `NewProduct`, `OfferAmt`, `OfferName`, `OfferPer`, `OfferPerDis`, `OfferQty`, `OfferTime`, `OldDis`, `OrderID`, `Price`, `PrintLabel`, `ProductCode`, `ProductID`, `ProductName`, `Qty`, `Refund`, `StockID`, `Token`, `Total`, `UnitPrice`, `Vat`, `VatAmt`, `Weight`);
        SET OrderDetailID = LAST_INSERT_ID();
    -- A customer's standing and delivery orders (4), standing orders only (6), delivery orders only (8).
    ELSEIF id1 = 4 OR id1 = 6 OR id1 = 8 THEN
        SELECT o.*, o.PaymethodCardNumber AS CardNo, (SELECT MIN(s.ScheduleID) FROM tblStandSchedule s WHERE s.StandOrderID = o.OrderID) AS ScID
        FROM tblStandOrder o
        WHERE o.CustomerID = CustomerID AND (id1 = 4 OR (id1 = 6 AND IFNULL(o.IsDelivery, 0) = 0) OR (id1 = 8 AND o.IsDelivery = 1))
        ORDER BY o.OrderID;
    -- The lines of a standing or delivery order.
    ELSEIF id1 = 5 THEN
        SELECT d.*, d.Qty AS MainQty FROM tblStandOrderDetails d WHERE d.OrderID = OrderID ORDER BY d.OrderDetailID;
    -- A standing order taken off a schedule; the order goes when no schedule keeps it.
    ELSEIF id1 = 7 THEN
        DELETE FROM tblStandSchedule WHERE tblStandSchedule.StandOrderID = OrderID AND tblStandSchedule.CustomerID = CustomerID
            AND (IFNULL(ScheduleID, 0) = 0 OR tblStandSchedule.ScheduleID = ScheduleID);
        IF NOT EXISTS (SELECT 1 FROM tblStandSchedule s WHERE s.StandOrderID = OrderID) THEN
            DELETE FROM tblStandOrderDetails WHERE tblStandOrderDetails.OrderID = OrderID;
            DELETE FROM tblStandOrder WHERE tblStandOrder.OrderID = OrderID;
        END IF;
    -- A delivery order registered for delivery.
    ELSEIF id1 = 9 THEN
        INSERT INTO tblStandSchedule (StandOrderID, CustomerID, ScheduleID, MainOrderID)
            SELECT o.OrderID, o.CustomerID, 0, MainOrderID FROM tblStandOrder o WHERE o.OrderID = StandOrderID;
    -- What the standing and delivery orders dated From to To need, summed by product.
    ELSEIF id1 = 10 THEN
        SELECT d.ProductID, d.ProductCode, d.ProductName, SUM(d.Qty) AS Qty, SUM(d.Total) AS Total
        FROM tblStandOrderDetails d JOIN tblStandOrder o ON o.OrderID = d.OrderID
        WHERE DATE(o.DeliveryDate) >= `From` AND DATE(o.DeliveryDate) <= `To`
        GROUP BY d.ProductID, d.ProductCode, d.ProductName ORDER BY d.ProductName;
    END IF;
END//

CREATE OR REPLACE PROCEDURE sp_OrderStock(
    IN `id1` INT,
    IN `OrderDetailID` INT,
    IN `OrderID` INT,
    IN `ProductID` INT,
    IN `Qty` DOUBLE,
    IN `StockID` INT)
BEGIN
    -- The stock batch (StockID) a quantity of an order line was taken from.
    IF id1 = 1 THEN
        INSERT INTO tblOrderStock (ProductID, StockID, OrderDetailID, OrderID, Qty) VALUES (ProductID, StockID, OrderDetailID, OrderID, Qty);
    -- The batches of one line.
    ELSEIF id1 = 2 OR id1 = 8 THEN
        SELECT s.* FROM tblOrderStock s WHERE s.OrderDetailID = OrderDetailID ORDER BY s.ID;
    -- The batch links of one line, once their stock is back.
    ELSEIF id1 = 7 THEN
        DELETE FROM tblOrderStock WHERE tblOrderStock.OrderDetailID = OrderDetailID;
    END IF;
END//

CREATE OR REPLACE PROCEDURE sp_Refund(
    IN `id1` INT,
    IN `_Whole` TINYINT(1),
    IN `ComputerName` VARCHAR(500),
    INOUT `ID` INT,
    IN `OrderID` INT,
    IN `PO` INT,
    IN `Reason` VARCHAR(500),
    IN `RefundAmount` DOUBLE,
    IN `RefundOrderID` INT,
    IN `RefundTime` VARCHAR(500),
    IN `ResetOrderNo` TINYINT(1),
    IN `UserID` INT)
BEGIN
    -- Refund record: the new key comes back in @ID.
    IF id1 = 1 THEN
        INSERT INTO tblRefund (OrderID, RefundTime, Reason, RefundAmount, UserID, ComputerName, ResetOrderNo, `_Whole`)
            VALUES (OrderID, RefundTime, Reason, RefundAmount, UserID, ComputerName, ResetOrderNo, `_Whole`);
        SET ID = LAST_INSERT_ID();
    -- Payments given back on an order's refunds.
    ELSEIF id1 = 6 THEN
        SELECT s.SplitID AS ID, s.OrderID AS RefundOrderID, s.PaymentID, p.PayMethod, s.Amount
        FROM tblSplitPayment s LEFT JOIN tblPaymentType p ON p.PayID = s.PaymentID
        WHERE s.OrderID = RefundOrderID AND s.Refund = 1 ORDER BY s.SplitID;
    END IF;
END//

CREATE OR REPLACE PROCEDURE sp_CancelOrders(
    IN `id1` INT,
    IN `CancelTime` VARCHAR(500),
    IN `OrderID` INT,
    IN `Reason` VARCHAR(500),
    IN `Till` VARCHAR(500),
    IN `UserID` INT,
    IN `ZReport` VARCHAR(500))
BEGIN
    -- Why, when and by whom an order was cancelled.
    IF id1 = 1 THEN
        INSERT INTO tblCancelOrders (OrderID, UserID, Reason, CancelTime, Till, ZReport) VALUES (OrderID, UserID, Reason, CancelTime, Till, ZReport);
    END IF;
END//

CREATE OR REPLACE PROCEDURE sp_CardDetails(
    IN `id1` INT,
    IN `IsRefund` TINYINT(1),
    IN `OrderID` INT)
BEGIN
    -- The card used on an order (5), and on its sale or refund for the report (6).
    IF id1 = 5 THEN
        SELECT c.* FROM tblCardDetails c WHERE c.OrderID = OrderID ORDER BY c.ID LIMIT 1;
    ELSEIF id1 = 6 THEN
        SELECT c.* FROM tblCardDetails c WHERE c.OrderID = OrderID AND c.IsRefund = IsRefund ORDER BY c.ID;
    END IF;
END//

CREATE OR REPLACE PROCEDURE sp_VerifoneDetails(
    IN `id1` INT,
    IN `AC` VARCHAR(500),
    IN `AccountOnFile` VARCHAR(500),
    IN `AID` VARCHAR(500),
    IN `AIP` VARCHAR(500),
    IN `Amount` DOUBLE,
    IN `AmtO` VARCHAR(500),
    IN `AppEff` VARCHAR(500),
    IN `AppExp` VARCHAR(500),
    IN `AppSeq` VARCHAR(500),
    IN `ARC` VARCHAR(500),
    IN `ATC` VARCHAR(500),
    IN `AuthCode` VARCHAR(500),
    IN `AuthOnly` VARCHAR(500),
    IN `CAPK` VARCHAR(500),
    IN `CaptureMethod` VARCHAR(500),
    IN `CardAVN` VARCHAR(500),
    IN `CardHolder` VARCHAR(500),
    IN `CardScheme` VARCHAR(500),
    IN `CardSchemePrintText` VARCHAR(500),
    IN `Cashback` VARCHAR(500),
    IN `CharitableDonation` VARCHAR(500),
    IN `CharitableDonationReceiptText` VARCHAR(500),
    IN `CID` VARCHAR(500),
    IN `ContactlessMSD` VARCHAR(500),
    IN `ContAuth` VARCHAR(500),
    IN `CreditDebitMessage` VARCHAR(500),
    IN `CryptoTxnType` VARCHAR(500),
    IN `CurrencyAbbreviation` VARCHAR(500),
    IN `CurrencySymbol` VARCHAR(500),
    IN `CustomerPresent` VARCHAR(500),
    IN `CVM` VARCHAR(500),
    IN `CVMR` VARCHAR(500),
    IN `DDOL` VARCHAR(500),
    IN `DisableCurrencySymbol` VARCHAR(500),
    IN `Duplicate` VARCHAR(500),
    IN `ECommerce` VARCHAR(500),
    IN `EFTSN` VARCHAR(500),
    IN `ExpiryDate` VARCHAR(500),
    IN `ExtendedReceipt` VARCHAR(500),
    IN `Footer` VARCHAR(500),
    IN `Gratuity` VARCHAR(500),
    IN `GratuityBoxRequired` VARCHAR(500),
    IN `Header` VARCHAR(500),
    IN `IACDef` VARCHAR(500),
    IN `IACDen` VARCHAR(500),
    IN `IACOnl` VARCHAR(500),
    IN `IAD` VARCHAR(500),
    IN `IsRefund` TINYINT(1),
    IN `KeepText1` VARCHAR(500),
    IN `KeepText2` VARCHAR(500),
    IN `MainOrderID` INT,
    IN `MCC` VARCHAR(500),
    IN `MID` VARCHAR(500),
    IN `MkTransactionID` VARCHAR(500),
    IN `OfflineSpendAmount` VARCHAR(500),
    IN `OrderID` INT,
    IN `PAN` VARCHAR(500),
    IN `PinEntered` VARCHAR(500),
    IN `PrintAttempts` VARCHAR(500),
    IN `PTID` VARCHAR(500),
    IN `ReceiptType` VARCHAR(500),
    IN `Reference` VARCHAR(500),
    IN `TACDef` VARCHAR(500),
    IN `TACDen` VARCHAR(500),
    IN `TACOnl` VARCHAR(500),
    IN `TCtry` VARCHAR(500),
    IN `TDOL` VARCHAR(500),
    IN `TID` VARCHAR(500),
    IN `TokenID` VARCHAR(500),
    IN `TokenRegistrationOnly` VARCHAR(500),
    IN `TokenRegistrationResult` VARCHAR(500),
    IN `Total` DOUBLE,
    IN `TrainingMode` VARCHAR(500),
    IN `TransactionCurrencyCode` VARCHAR(500),
    IN `TSI` VARCHAR(500),
    IN `TVR` VARCHAR(500),
    IN `TxnDateTime` VARCHAR(500),
    IN `TxnType` VARCHAR(500),
    IN `UN` VARCHAR(500))
BEGIN
    -- A card-terminal receipt of a sale or refund.
    IF id1 = 1 THEN
        INSERT INTO tblVerifoneDetails (`AC`, `AID`, `AIP`, `ARC`, `ATC`, `AccountOnFile`, `Amount`, `AmtO`, `AppEff`, `AppExp`, `AppSeq`, `AuthCode`, `AuthOnly`, `CAPK`, `CID`, `CVM`, `CVMR`, `CaptureMethod`, `CardAVN`, `CardHolder`, `CardScheme`, `CardSchemePrintText`, `Cashback`, `CharitableDonation`, `CharitableDonationReceiptText`, `ContAuth`, `ContactlessMSD`, `CreditDebitMessage`, `CryptoTxnType`, `CurrencyAbbreviation`, `CurrencySymbol`, `CustomerPresent`, `DDOL`, `DisableCurrencySymbol`, `Duplicate`, `ECommerce`, `EFTSN`, `ExpiryDate`, `ExtendedReceipt`, `Footer`, `Gratuity`, `GratuityBoxRequired`, `Header`, `IACDef`, `IACDen`, `IACOnl`, `IAD`, `IsRefund`, `KeepText1`, `KeepText2`, `MCC`, `MID`, `MainOrderID`, `MkTransactionID`, `OfflineSpendAmount`, `PAN`, `PTID`, `PinEntered`, `PrintAttempts`, `ReceiptType`, `Reference`, `TACDef`, `TACDen`, `TACOnl`, `TCtry`, `TDOL`, `TID`, `TSI`, `TVR`, `TokenID`, `TokenRegistrationOnly`, `TokenRegistrationResult`, `Total`, `TrainingMode`, `TransactionCurrencyCode`, `TxnDateTime`, `TxnType`, `UN`)
            VALUES (`AC`, `AID`, `AIP`, `ARC`, `ATC`, `AccountOnFile`, `Amount`, `AmtO`, `AppEff`, `AppExp`, `AppSeq`, `AuthCode`, `AuthOnly`, `CAPK`, `CID`, `CVM`, `CVMR`, `CaptureMethod`, `CardAVN`, `CardHolder`, `CardScheme`, `CardSchemePrintText`, `Cashback`, `CharitableDonation`, `CharitableDonationReceiptText`, `ContAuth`, `ContactlessMSD`, `CreditDebitMessage`, `CryptoTxnType`, `CurrencyAbbreviation`, `CurrencySymbol`, `CustomerPresent`, `DDOL`, `DisableCurrencySymbol`, `Duplicate`, `ECommerce`, `EFTSN`, `ExpiryDate`, `ExtendedReceipt`, `Footer`, `Gratuity`, `GratuityBoxRequired`, `Header`, `IACDef`, `IACDen`, `IACOnl`, `IAD`, `IsRefund`, `KeepText1`, `KeepText2`, `MCC`, `MID`, `MainOrderID`, `MkTransactionID`, `OfflineSpendAmount`, `PAN`, `PTID`, `PinEntered`, `PrintAttempts`, `ReceiptType`, `Reference`, `TACDef`, `TACDen`, `TACOnl`, `TCtry`, `TDOL`, `TID`, `TSI`, `TVR`, `TokenID`, `TokenRegistrationOnly`, `TokenRegistrationResult`, `Total`, `TrainingMode`, `TransactionCurrencyCode`, `TxnDateTime`, `TxnType`, `UN`);
    -- The receipt of an order's sale (3) or refund (4).
    ELSEIF id1 = 3 OR id1 = 4 THEN
        SELECT v.*, v.MainOrderID AS OrderID FROM tblVerifoneDetails v WHERE v.MainOrderID = OrderID AND v.IsRefund = IF(id1 = 4, 1, 0) ORDER BY v.ID;
    END IF;
END//

CREATE OR REPLACE PROCEDURE spEvoPrintLogs(
    IN `id1` INT,
    IN `IsMerchent` TINYINT(1),
    IN `IsRefund` TINYINT(1),
    IN `LineNumber` INT,
    IN `LineText` TEXT,
    IN `MainOrderID` INT)
BEGIN
    -- One printed line of a card-terminal receipt.
    IF id1 = 1 THEN
        INSERT INTO tblEvoPrintLogs (MainOrderID, LineNumber, LineText, IsMerchent, IsRefund) VALUES (MainOrderID, LineNumber, LineText, IsMerchent, IsRefund);
    END IF;
END//

CREATE OR REPLACE PROCEDURE spTeya(
    IN `action` VARCHAR(20),
    IN `ApplicationID` VARCHAR(500),
    IN `GatewayID` VARCHAR(500),
    IN `IsRefund` TINYINT(1),
    IN `MainOrderID` INT,
    IN `OrderId` INT,
    IN `PaymentReqID` VARCHAR(500),
    IN `TransactionID` VARCHAR(500),
    IN `transactionInfo` TEXT)
BEGIN
    -- A card payment taken on the terminal: a sale sends MainOrderID, a refund OrderId.
    IF action = 'insert' THEN
        INSERT INTO tblTeya (OrderId, PaymentReqID, ApplicationID, GatewayID, TransactionID, transactionInfo, IsRefund)
            VALUES (IFNULL(MainOrderID, OrderId), PaymentReqID, ApplicationID, GatewayID, TransactionID, transactionInfo, IsRefund);
    ELSEIF action = 'selectAll' THEN
        SELECT t.* FROM tblTeya t WHERE t.OrderId = OrderId AND t.IsRefund = IsRefund ORDER BY t.ID DESC LIMIT 1;
    END IF;
END//

CREATE OR REPLACE PROCEDURE spCashToManager(
    IN `Action` VARCHAR(20),
    IN `CashAmount` DOUBLE,
    IN `ManagerID` INT,
    IN `OrderID` INT,
    IN `Tillname` VARCHAR(500),
    IN `UserId` INT)
BEGIN
    -- Cash handed to a manager from the till.
    IF Action = 'insert' THEN
        INSERT INTO tblCashToManager (ManagerID, OrderID, UserId, CashAmount, Tillname) VALUES (ManagerID, OrderID, UserId, CashAmount, Tillname);
    END IF;
END//
DELIMITER ;
