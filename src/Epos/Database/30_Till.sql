-- The till: parked (layaway) baskets, repair jobs, till float, cash-drawer openings, payment types, reasons,
-- e-mail accounts, second-screen slides, shop information, staff attendance and wages.
-- Part of the point-of-sale database (run with the other scripts of this folder: cat src/Epos/Database/*.sql | mariadb).
USE NewRetailDer;
SET sql_mode = 'NO_ENGINE_SUBSTITUTION';

CREATE TABLE IF NOT EXISTS tblLayaway (
    `ID` INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
    `UserID` INT NULL,
    `Items` INT NULL,
    `Value` DOUBLE NULL,
    `time` VARCHAR(50) NULL,
    `Discount` DOUBLE NULL,
    `DiscountAmt` DOUBLE NULL,
    `VatAmount` DOUBLE NULL,
    `CustomerID` INT NULL,
    `AppID` INT NULL,
    `OrderTypeID` INT NULL,
    `TableName` VARCHAR(255) NULL,
    `Persons` INT NULL,
    `TableID` INT NULL,
    `LayawayDate` DATETIME NOT NULL DEFAULT CURRENT_TIMESTAMP
);

CREATE TABLE IF NOT EXISTS tblLayawayDetail (
    `LayawayDetailID` INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
    `ID` INT NOT NULL,
    `CategoryID` INT NULL, `ProductID` INT NULL, `Qty` DOUBLE NULL, `ProductName` VARCHAR(255) NULL, `Price` DOUBLE NULL,
    `Total` DOUBLE NULL, `Vat` DOUBLE NULL, `VatAmt` DOUBLE NULL, `Discount` DOUBLE NULL, `DiscountAmt` DOUBLE NULL,
    `OfferTime` INT NULL, `OfferQty` DOUBLE NULL, `OfferAmt` DOUBLE NULL, `OldDis` DOUBLE NULL, `Weight` DOUBLE NULL,
    `OfferName` VARCHAR(255) NULL, `ActualTotal` DOUBLE NULL, `Cost` DOUBLE NULL, `DisDes` VARCHAR(255) NULL, `OfferPer` DOUBLE NULL,
    `OfferPerDis` DOUBLE NULL, `Token` INT NULL, `CusDis` DOUBLE NULL, `ProductCode` VARCHAR(255) NULL, `UnitPrice` DOUBLE NULL,
    `PrintLabel` TINYINT(1) NULL, `IMEI` VARCHAR(255) NULL, `ActiveExpiry` TINYINT(1) NULL, `OfferDone` TINYINT(1) NULL,
    `SerialNo` VARCHAR(255) NULL, `VatTypeID` INT NULL
);

CREATE TABLE IF NOT EXISTS tblJobs (
    `ID` INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
    `CustomerID` INT NULL,
    `Make` VARCHAR(255) NULL,
    `Model` VARCHAR(255) NULL,
    `Fault` TEXT NULL,
    `PromiseDate` VARCHAR(50) NULL,
    `InvoiceAmount` DOUBLE NULL,
    `Deposit` DOUBLE NULL,
    `Collected` TINYINT(1) NULL,
    `Sign` LONGTEXT NULL,
    `StatusID` INT NULL,
    `Color` VARCHAR(100) NULL,
    `Barcode` VARCHAR(100) NULL,
    `Visible` TINYINT(1) NOT NULL DEFAULT 1,
    `JobDate` DATETIME NOT NULL DEFAULT CURRENT_TIMESTAMP
);

CREATE TABLE IF NOT EXISTS tblFloat (
    `ID` INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
    `FloatAmount` DOUBLE NULL,
    `UserID` INT NULL,
    `Date` DATETIME NULL,
    `Time` VARCHAR(20) NULL,
    `Terminal` VARCHAR(255) NULL
);

CREATE TABLE IF NOT EXISTS tblOpenCashDrawer (
    `ID` INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
    `Reason` VARCHAR(255) NULL,
    `UserID` INT NULL,
    `OpenTime` VARCHAR(20) NULL,
    `MachineName` VARCHAR(255) NULL,
    `ZReport` VARCHAR(100) NULL,
    `OpenDate` DATETIME NOT NULL DEFAULT CURRENT_TIMESTAMP
);

CREATE TABLE IF NOT EXISTS tblPaymentType (
    `PayID` INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
    `PayMethod` VARCHAR(100) NOT NULL,
    `OpenCashDrawer` TINYINT(1) NOT NULL DEFAULT 0,
    `ShowOnRefund` TINYINT(1) NOT NULL DEFAULT 0,
    `ShowOnCustomerPayment` TINYINT(1) NOT NULL DEFAULT 0,
    `ShowChangeScreen` TINYINT(1) NOT NULL DEFAULT 0,
    `ShowOnPayScreen` TINYINT(1) NOT NULL DEFAULT 0
);
-- The payment types OrderData gives a meaning to: 3 loyalty points, 4 voucher, 5 customer account.
INSERT IGNORE INTO tblPaymentType (PayID, PayMethod, OpenCashDrawer, ShowOnRefund, ShowOnCustomerPayment, ShowChangeScreen, ShowOnPayScreen) VALUES
    (1, 'Cash', 1, 1, 1, 1, 1), (2, 'Card', 0, 1, 1, 0, 1), (3, 'Points', 0, 1, 1, 0, 1), (4, 'Voucher', 0, 1, 0, 0, 1), (5, 'Account', 0, 0, 0, 0, 1);

CREATE TABLE IF NOT EXISTS tblReasonType (
    `TypeID` INT NOT NULL PRIMARY KEY,
    `ReasonType` VARCHAR(100) NOT NULL
);
INSERT IGNORE INTO tblReasonType (TypeID, ReasonType) VALUES (1, 'Discount'), (2, 'Refund'), (3, 'Cancel'), (4, 'Cash Drawer');

CREATE TABLE IF NOT EXISTS tblReason (
    `ID` INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
    `Reason` VARCHAR(255) NULL,
    `TypeID` INT NULL,
    `Discount` DOUBLE NULL,
    `DisType` INT NULL
);

CREATE TABLE IF NOT EXISTS tblEmail (
    `ID` INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
    `Server` VARCHAR(255) NULL,
    `SMTP` VARCHAR(255) NULL,
    `Email` VARCHAR(255) NULL,
    `Password` VARCHAR(255) NULL,
    `Port` INT NULL,
    `SSL` TINYINT(1) NULL,
    `DefaultEmail` TINYINT(1) NULL,
    `CC` VARCHAR(255) NULL
);

CREATE TABLE IF NOT EXISTS tblSecondScreen (
    `ID` INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
    `Imagee` LONGBLOB NULL,
    `SlideText` VARCHAR(500) NULL
);

CREATE TABLE IF NOT EXISTS tblShopInformation (
    `ID` INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
    `CompanyName` VARCHAR(255) NULL,
    `Tel` VARCHAR(100) NULL,
    `Tel2` VARCHAR(100) NULL,
    `City` VARCHAR(100) NULL,
    `Postcode` VARCHAR(50) NULL,
    `Address` VARCHAR(500) NULL,
    `WebAddress` VARCHAR(255) NULL,
    `TaxNo` VARCHAR(100) NULL,
    `StoreImg` LONGBLOB NULL,
    `Email` VARCHAR(255) NULL
);

CREATE TABLE IF NOT EXISTS tblUserAttendence (
    `UserAttID` INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
    `UserID` INT NOT NULL,
    `UserIn` DATETIME NULL,
    `UserOut` DATETIME NULL,
    `Time` VARCHAR(20) NULL
);

DELIMITER //
CREATE OR REPLACE PROCEDURE sp_Layaway(
    IN `id1` INT,
    INOUT `ID` INT,
    IN `UserID` INT, IN `Items` INT, IN `Value` DOUBLE, IN `time` VARCHAR(50), IN `Discount` DOUBLE, IN `DiscountAmt` DOUBLE,
    IN `VatAmount` DOUBLE, IN `CustomerID` INT, IN `AppID` INT, IN `OrderTypeID` INT, IN `TableName` VARCHAR(255), IN `Persons` INT,
    IN `TableID` INT,
    IN `CategoryID` INT, IN `ProductID` INT, IN `Qty` DOUBLE, IN `ProductName` VARCHAR(255), IN `Price` DOUBLE, IN `Total` DOUBLE,
    IN `Vat` DOUBLE, IN `VatAmt` DOUBLE, IN `OfferTime` INT, IN `OfferQty` DOUBLE, IN `OfferAmt` DOUBLE, IN `OldDis` DOUBLE,
    IN `Weight` DOUBLE, IN `OfferName` VARCHAR(255), IN `ActualTotal` DOUBLE, IN `Cost` DOUBLE, IN `DisDes` VARCHAR(255),
    IN `OfferPer` DOUBLE, IN `OfferPerDis` DOUBLE, IN `Token` INT, IN `CusDis` DOUBLE, IN `ProductCode` VARCHAR(255),
    IN `UnitPrice` DOUBLE, IN `PrintLabel` TINYINT(1), IN `IMEI` VARCHAR(255), IN `ActiveExpiry` TINYINT(1), IN `OfferDone` TINYINT(1),
    IN `SerialNo` VARCHAR(255), IN `VatTypeID` INT)
BEGIN
    -- A parked basket: the new key comes back in @ID.
    IF id1 = 1 THEN
        INSERT INTO tblLayaway (UserID, Items, Value, time, Discount, DiscountAmt, VatAmount, CustomerID, AppID, OrderTypeID, TableName, Persons, TableID)
            VALUES (UserID, Items, Value, time, Discount, DiscountAmt, VatAmount, CustomerID, AppID, OrderTypeID, TableName, Persons, TableID);
        SET ID = LAST_INSERT_ID();
    -- One line of the parked basket @ID.
    ELSEIF id1 = 2 THEN
        INSERT INTO tblLayawayDetail (ID, CategoryID, ProductID, Qty, ProductName, Price, Total, Vat, VatAmt, Discount, DiscountAmt, OfferTime,
            OfferQty, OfferAmt, OldDis, Weight, OfferName, ActualTotal, Cost, DisDes, OfferPer, OfferPerDis, Token, CusDis, ProductCode,
            UnitPrice, PrintLabel, IMEI, ActiveExpiry, OfferDone, SerialNo, VatTypeID)
        VALUES (ID, CategoryID, ProductID, Qty, ProductName, Price, Total, Vat, VatAmt, Discount, DiscountAmt, OfferTime,
            OfferQty, OfferAmt, OldDis, Weight, OfferName, ActualTotal, Cost, DisDes, OfferPer, OfferPerDis, Token, CusDis, ProductCode,
            UnitPrice, PrintLabel, IMEI, ActiveExpiry, OfferDone, SerialNo, VatTypeID);
    -- Every parked basket.
    ELSEIF id1 = 3 THEN
        SELECT l.* FROM tblLayaway l ORDER BY l.ID;
    -- A parked basket taken off hold.
    ELSEIF id1 = 5 THEN
        DELETE FROM tblLayawayDetail WHERE tblLayawayDetail.ID = ID;
        DELETE FROM tblLayaway WHERE tblLayaway.ID = ID;
    -- The lines of a parked basket.
    ELSEIF id1 = 7 THEN
        SELECT d.*, d.Qty AS MainQty FROM tblLayawayDetail d WHERE d.ID = ID ORDER BY d.LayawayDetailID;
    END IF;
END//

CREATE OR REPLACE PROCEDURE sp_Jobs(
    IN `id1` INT,
    INOUT `ID` INT,
    IN `CustomerID` INT,
    IN `Make` VARCHAR(255),
    IN `Model` VARCHAR(255),
    IN `Fault` TEXT,
    IN `PromiseDate` VARCHAR(50),
    IN `InvoiceAmt` DOUBLE,
    IN `Deposit` DOUBLE,
    IN `Collected` TINYINT(1),
    IN `Sign` LONGTEXT,
    IN `StatusID` INT,
    IN `Cus` VARCHAR(100),
    IN `Loc` VARCHAR(100),
    IN `visible` TINYINT(1),
    IN `Barcode` VARCHAR(100),
    IN `From` DATE,
    IN `To` DATE)
BEGIN
    -- A new repair job (Cus carries its colour, Loc its barcode): the new key comes back in @ID.
    IF id1 = 1 THEN
        INSERT INTO tblJobs (CustomerID, Make, Model, Fault, PromiseDate, InvoiceAmount, Deposit, Collected, Sign, StatusID, Color, Barcode)
            VALUES (CustomerID, Make, Model, Fault, PromiseDate, InvoiceAmt, Deposit, Collected, Sign, StatusID, Cus, Loc);
        SET ID = LAST_INSERT_ID();
    ELSEIF id1 = 2 THEN
        UPDATE tblJobs j SET j.CustomerID = CustomerID, j.Make = Make, j.Model = Model, j.Fault = Fault, j.PromiseDate = PromiseDate,
            j.InvoiceAmount = InvoiceAmt, j.Deposit = Deposit, j.Collected = Collected, j.Sign = Sign, j.StatusID = StatusID,
            j.Color = Cus, j.Barcode = Loc
        WHERE j.ID = ID;
    ELSEIF id1 = 4 THEN
        DELETE FROM tblJobs WHERE tblJobs.ID = ID;
    -- One job, with its customer and status for the job card.
    ELSEIF id1 = 5 THEN
        SELECT j.*, c.Name AS CustomerName, c.Phone, s.Status FROM tblJobs j
            LEFT JOIN tblCustomer c ON c.CustomerID = j.CustomerID LEFT JOIN tblOrderStatus s ON s.OrderStatusID = j.StatusID
        WHERE j.ID = ID;
    -- The job book: jobs not hidden.
    ELSEIF id1 = 8 THEN
        SELECT j.* FROM tblJobs j WHERE j.Visible = 1 ORDER BY j.ID DESC;
    ELSEIF id1 = 9 THEN
        UPDATE tblJobs j SET j.Visible = visible WHERE j.ID = ID;
    ELSEIF id1 = 10 THEN
        UPDATE tblJobs j SET j.StatusID = StatusID WHERE j.ID = ID;
    -- A customer's jobs (the caller sends the customer in Cus).
    ELSEIF id1 = 11 THEN
        SELECT j.* FROM tblJobs j WHERE j.CustomerID = Cus ORDER BY j.ID DESC;
    -- The barcode the next job gets.
    ELSEIF id1 = 12 THEN
        SELECT LPAD(IFNULL(MAX(j.ID), 0) + 1, 8, '0') AS Barcode FROM tblJobs j;
    -- Jobs by barcode (13) and booked between two dates (14), for the job grid.
    ELSEIF id1 = 13 OR id1 = 14 THEN
        SELECT j.ID, j.Barcode, j.Make, j.Model, j.Fault, j.PromiseDate, j.InvoiceAmount, j.Deposit, s.Status, c.Name AS CustomerName
        FROM tblJobs j LEFT JOIN tblCustomer c ON c.CustomerID = j.CustomerID LEFT JOIN tblOrderStatus s ON s.OrderStatusID = j.StatusID
        WHERE (id1 = 13 AND j.Barcode = Barcode) OR (id1 = 14 AND DATE(j.JobDate) >= `From` AND DATE(j.JobDate) <= `To`) ORDER BY j.ID DESC;
    -- The job token (ticket) of one job.
    ELSEIF id1 = 15 THEN
        SELECT j.*, c.Name AS CustomerName, c.Phone FROM tblJobs j LEFT JOIN tblCustomer c ON c.CustomerID = j.CustomerID WHERE j.ID = ID;
    END IF;
END//

CREATE OR REPLACE PROCEDURE sp_Floot(
    IN `id1` INT,
    INOUT `ID` INT,
    IN `A` VARCHAR(50),
    IN `UserID` INT,
    IN `Date` DATETIME,
    IN `Time` VARCHAR(20),
    IN `Terminal` VARCHAR(255))
BEGIN
    -- The float put in the till (A is the amount as text): the new key comes back in @ID.
    IF id1 = 1 THEN
        INSERT INTO tblFloat (FloatAmount, UserID, `Date`, `Time`, Terminal) VALUES (CAST(A AS DOUBLE), UserID, `Date`, `Time`, Terminal);
        SET ID = LAST_INSERT_ID();
    -- The last float (3), the last float put in today (4).
    ELSEIF id1 = 3 THEN
        SELECT f.* FROM tblFloat f ORDER BY f.ID DESC LIMIT 1;
    ELSEIF id1 = 4 THEN
        SELECT f.* FROM tblFloat f WHERE DATE(f.`Date`) = CURDATE() ORDER BY f.ID DESC LIMIT 1;
    -- One float for the report.
    ELSEIF id1 = 5 THEN
        SELECT f.* FROM tblFloat f WHERE f.ID = ID;
    END IF;
END//

CREATE OR REPLACE PROCEDURE sp_OpenCashDrawer(
    IN `Mode` INT,
    IN `Reason` VARCHAR(255),
    IN `UserID` INT,
    IN `OpenTime` VARCHAR(20),
    IN `MachineName` VARCHAR(255),
    IN `ZReport` VARCHAR(100))
BEGIN
    IF Mode = 1 THEN
        INSERT INTO tblOpenCashDrawer (Reason, UserID, OpenTime, MachineName, ZReport) VALUES (Reason, UserID, OpenTime, MachineName, ZReport);
    ELSEIF Mode = 5 THEN
        SELECT d.* FROM tblOpenCashDrawer d ORDER BY d.ID DESC;
    END IF;
END//

CREATE OR REPLACE PROCEDURE sp_PaymentType(
    IN `id1` INT,
    IN `PayID` INT,
    IN `PayMethod` VARCHAR(100),
    IN `OpenCashDrawer` TINYINT(1),
    IN `ShowOnRefund` TINYINT(1),
    IN `ShowOnCustomerPayment` TINYINT(1),
    IN `ShowChangeScreen` TINYINT(1),
    IN `ShowOnPayScreen` TINYINT(1))
BEGIN
    IF id1 = 1 THEN
        INSERT INTO tblPaymentType (PayMethod, OpenCashDrawer, ShowOnRefund, ShowOnCustomerPayment, ShowChangeScreen, ShowOnPayScreen)
            VALUES (PayMethod, IFNULL(OpenCashDrawer, 0), IFNULL(ShowOnRefund, 0), IFNULL(ShowOnCustomerPayment, 0), IFNULL(ShowChangeScreen, 0), IFNULL(ShowOnPayScreen, 0));
    ELSEIF id1 = 2 THEN
        UPDATE tblPaymentType p SET p.PayMethod = PayMethod, p.OpenCashDrawer = IFNULL(OpenCashDrawer, 0), p.ShowOnRefund = IFNULL(ShowOnRefund, 0),
            p.ShowOnCustomerPayment = IFNULL(ShowOnCustomerPayment, 0), p.ShowChangeScreen = IFNULL(ShowChangeScreen, 0),
            p.ShowOnPayScreen = IFNULL(ShowOnPayScreen, 0)
        WHERE p.PayID = PayID;
    ELSEIF id1 = 3 THEN
        SELECT p.* FROM tblPaymentType p ORDER BY p.PayID;
    ELSEIF id1 = 4 THEN
        DELETE FROM tblPaymentType WHERE tblPaymentType.PayID = PayID;
    ELSEIF id1 = 5 THEN
        SELECT p.* FROM tblPaymentType p WHERE p.PayID = PayID;
    -- The types shown on the refund (6), customer payment (7), change (8) and pay (9) screens.
    ELSEIF id1 = 6 THEN
        SELECT p.* FROM tblPaymentType p WHERE p.ShowOnRefund = 1 ORDER BY p.PayID;
    ELSEIF id1 = 7 THEN
        SELECT p.* FROM tblPaymentType p WHERE p.ShowOnCustomerPayment = 1 ORDER BY p.PayID;
    ELSEIF id1 = 8 THEN
        SELECT p.* FROM tblPaymentType p WHERE p.ShowChangeScreen = 1 ORDER BY p.PayID;
    ELSEIF id1 = 9 THEN
        SELECT p.* FROM tblPaymentType p WHERE p.ShowOnPayScreen = 1 ORDER BY p.PayID;
    END IF;
END//

CREATE OR REPLACE PROCEDURE sp_Reason(
    IN `flag` INT,
    IN `ID` INT,
    IN `Reason` VARCHAR(255),
    IN `TypeID` INT,
    IN `Discount` DOUBLE,
    IN `DisType` INT)
BEGIN
    IF flag = 1 THEN
        INSERT INTO tblReason (Reason, TypeID, Discount, DisType) VALUES (Reason, TypeID, Discount, DisType);
    ELSEIF flag = 2 THEN
        UPDATE tblReason r SET r.Reason = Reason, r.TypeID = TypeID, r.Discount = Discount, r.DisType = DisType WHERE r.ID = ID;
    ELSEIF flag = 3 THEN
        DELETE FROM tblReason WHERE tblReason.ID = ID;
    ELSEIF flag = 4 THEN
        SELECT r.*, t.ReasonType FROM tblReason r LEFT JOIN tblReasonType t ON t.TypeID = r.TypeID ORDER BY r.ID;
    ELSEIF flag = 5 THEN
        SELECT t.* FROM tblReasonType t ORDER BY t.TypeID;
    ELSEIF flag = 6 THEN
        SELECT r.* FROM tblReason r WHERE r.TypeID = TypeID ORDER BY r.ID;
    ELSEIF flag = 7 THEN
        SELECT r.* FROM tblReason r WHERE r.ID = ID;
    END IF;
END//

CREATE OR REPLACE PROCEDURE sp_Email(
    IN `Mode` INT,
    IN `ID` INT,
    IN `Server` VARCHAR(255),
    IN `SMTP` VARCHAR(255),
    IN `Email` VARCHAR(255),
    IN `Password` VARCHAR(255),
    IN `Port` INT,
    IN `SSL` TINYINT(1),
    IN `DefaultEmail` TINYINT(1),
    IN `CC` VARCHAR(255))
BEGIN
    -- A new or changed account; only one account is the default.
    IF Mode = 1 THEN
        IF DefaultEmail THEN
            UPDATE tblEmail e SET e.DefaultEmail = 0;
        END IF;
        INSERT INTO tblEmail (Server, SMTP, Email, Password, Port, `SSL`, DefaultEmail, CC) VALUES (Server, SMTP, Email, Password, Port, `SSL`, DefaultEmail, CC);
    ELSEIF Mode = 2 THEN
        IF DefaultEmail THEN
            UPDATE tblEmail e SET e.DefaultEmail = 0 WHERE e.ID <> ID;
        END IF;
        UPDATE tblEmail e SET e.Server = Server, e.SMTP = SMTP, e.Email = Email, e.Password = Password, e.Port = Port, e.`SSL` = `SSL`,
            e.DefaultEmail = DefaultEmail, e.CC = CC
        WHERE e.ID = ID;
    ELSEIF Mode = 3 THEN
        SELECT e.* FROM tblEmail e ORDER BY e.ID;
    ELSEIF Mode = 5 THEN
        DELETE FROM tblEmail WHERE tblEmail.ID = ID;
    ELSEIF Mode = 7 THEN
        SELECT e.* FROM tblEmail e WHERE e.DefaultEmail = 1 ORDER BY e.ID LIMIT 1;
    END IF;
END//

CREATE OR REPLACE PROCEDURE spSecondScreen(
    IN `Type` INT,
    IN `ID` INT,
    IN `Image` LONGBLOB,
    IN `SlideText` VARCHAR(500))
BEGIN
    IF `Type` = 1 THEN
        INSERT INTO tblSecondScreen (Imagee, SlideText) VALUES (`Image`, SlideText);
    ELSEIF `Type` = 2 THEN
        UPDATE tblSecondScreen s SET s.Imagee = `Image`, s.SlideText = SlideText WHERE s.ID = ID;
    ELSEIF `Type` = 3 THEN
        SELECT s.* FROM tblSecondScreen s ORDER BY s.ID;
    ELSEIF `Type` = 4 THEN
        DELETE FROM tblSecondScreen WHERE tblSecondScreen.ID = ID;
    ELSEIF `Type` = 5 THEN
        SELECT s.* FROM tblSecondScreen s WHERE s.ID = ID;
    END IF;
END//

CREATE OR REPLACE PROCEDURE sp_ShopInformation(
    IN `OperatorId` INT,
    IN `CompanyName` VARCHAR(255),
    IN `Tel` VARCHAR(100),
    IN `Tel2` VARCHAR(100),
    IN `City` VARCHAR(100),
    IN `Postcode` VARCHAR(50),
    IN `Address` VARCHAR(500),
    IN `WebAddress` VARCHAR(255),
    IN `TaxNo` VARCHAR(100),
    IN `StoreImg` LONGBLOB,
    IN `Email` VARCHAR(255))
BEGIN
    IF OperatorId = 1 THEN
        INSERT INTO tblShopInformation (CompanyName, Tel, Tel2, City, Postcode, Address, WebAddress, TaxNo, StoreImg, Email)
            VALUES (CompanyName, Tel, Tel2, City, Postcode, Address, WebAddress, TaxNo, StoreImg, Email);
    ELSEIF OperatorId = 2 THEN
        DELETE FROM tblShopInformation;
    ELSEIF OperatorId = 3 THEN
        SELECT s.* FROM tblShopInformation s ORDER BY s.ID DESC LIMIT 1;
    END IF;
END//

CREATE OR REPLACE PROCEDURE sp_UserAtt(
    IN `ParaType` INT,
    IN `UserAttID` INT,
    IN `UserID` INT,
    IN `UserIn` DATETIME,
    IN `UserOut` DATETIME,
    IN `Time` VARCHAR(20),
    IN `FromDate` DATETIME,
    IN `ToDate` DATETIME)
BEGIN
    -- The user's open attendance (clocked in, not yet out); no row when clocked out.
    IF ParaType = 4 THEN
        SELECT a.* FROM tblUserAttendence a WHERE a.UserID = UserID AND a.UserOut IS NULL ORDER BY a.UserAttID DESC LIMIT 1;
    -- Clock out.
    ELSEIF ParaType = 5 THEN
        UPDATE tblUserAttendence a SET a.UserOut = UserOut, a.`Time` = `Time` WHERE a.UserAttID = UserAttID AND a.UserID = UserID;
    -- Hours worked from FromDate to the end of ToDate, and the wage they earn.
    ELSEIF ParaType = 6 THEN
        SELECT u.UserID, u.UserName, u.Wage,
            ROUND(SUM(TIMESTAMPDIFF(MINUTE, a.UserIn, a.UserOut)) / 60, 2) AS Hours,
            ROUND(SUM(TIMESTAMPDIFF(MINUTE, a.UserIn, a.UserOut)) / 60 * u.Wage, 2) AS Total
        FROM tblUserAttendence a JOIN tblUsers u ON u.UserID = a.UserID
        WHERE a.UserOut IS NOT NULL AND a.UserIn >= FromDate AND a.UserIn < ToDate + INTERVAL 1 DAY
        GROUP BY u.UserID, u.UserName, u.Wage ORDER BY u.UserName;
    -- Clock in.
    ELSEIF ParaType = 7 THEN
        INSERT INTO tblUserAttendence (UserID, UserIn, `Time`) VALUES (UserID, UserIn, `Time`);
    END IF;
END//
DELIMITER ;
