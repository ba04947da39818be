-- Customers: account balance, loyalty points, account payments, points history, vouchers.
-- Part of the point-of-sale database (run with the other scripts of this folder: cat src/Epos/Database/*.sql | mariadb).
USE NewRetailDer;
SET sql_mode = 'NO_ENGINE_SUBSTITUTION';

CREATE TABLE IF NOT EXISTS tblCustomer (
    `CustomerID` INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
    `Name` VARCHAR(255) NULL,
    `Address` VARCHAR(500) NULL,
    `PostCode` VARCHAR(50) NULL,
    `Phone` VARCHAR(100) NULL,
    `Email` VARCHAR(255) NULL,
    `ActivePoints` TINYINT(1) NOT NULL DEFAULT 0,
    `Points` DOUBLE NOT NULL DEFAULT 0,
    `CreditAmount` DOUBLE NOT NULL DEFAULT 0,
    `CreatedDate` DATETIME NOT NULL DEFAULT CURRENT_TIMESTAMP
);

CREATE TABLE IF NOT EXISTS tblCustomerPaid (
    `ID` INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
    `CustomerID` INT NULL,
    `PaymentID` INT NULL,
    `Total` DOUBLE NULL,
    `Paid` DOUBLE NULL,
    `Balance` DOUBLE NULL,
    `UserID` INT NULL,
    `OrderID` INT NULL,
    `PaidDate` DATETIME NOT NULL DEFAULT CURRENT_TIMESTAMP
);

CREATE TABLE IF NOT EXISTS tblPointsHistory (
    `ID` INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
    `LoyaltyPoints` DOUBLE NULL,
    `LessPoints` DOUBLE NULL,
    `CustomerID` INT NULL,
    `UserID` INT NULL,
    `OrderID` INT NULL,
    `Amount` DOUBLE NULL,
    `PointsDate` DATETIME NOT NULL DEFAULT CURRENT_TIMESTAMP
);

CREATE TABLE IF NOT EXISTS tblVoucher (
    `ID` INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
    `VoucherNo` VARCHAR(100) NULL,
    `CustomerID` INT NULL,
    `Amount` DOUBLE NOT NULL DEFAULT 0,
    `Balance` DOUBLE NOT NULL DEFAULT 0,
    `IssueDate` DATETIME NOT NULL DEFAULT CURRENT_TIMESTAMP
);

DELIMITER //
CREATE OR REPLACE PROCEDURE sp_Customer(
    IN `id1` INT,
    INOUT `CustomerID` INT,
    IN `Name` VARCHAR(255),
    IN `Address` VARCHAR(500),
    IN `PostCode` VARCHAR(50),
    IN `Phone` VARCHAR(100),
    IN `Email` VARCHAR(255),
    IN `ActivePoints` TINYINT(1),
    IN `Amount` DOUBLE,
    IN `Points` DOUBLE,
    IN `MainOrderID` INT,
    IN `StandOrderID` INT)
BEGIN
    -- A new customer: the new key comes back in @CustomerID.
    IF id1 = 1 THEN
        INSERT INTO tblCustomer (Name, Address, PostCode, Phone, Email, ActivePoints)
            VALUES (Name, Address, PostCode, Phone, Email, IFNULL(ActivePoints, 0));
        SET CustomerID = LAST_INSERT_ID();
    -- A customer's details changed (account balance and points stay).
    ELSEIF id1 = 2 THEN
        UPDATE tblCustomer c SET c.Name = Name, c.Address = Address, c.PostCode = PostCode, c.Phone = Phone, c.Email = Email,
            c.ActivePoints = IFNULL(ActivePoints, 0)
        WHERE c.CustomerID = CustomerID;
    ELSEIF id1 = 4 THEN
        DELETE FROM tblCustomer WHERE tblCustomer.CustomerID = CustomerID;
    ELSEIF id1 = 5 THEN
        SELECT c.* FROM tblCustomer c WHERE c.CustomerID = CustomerID;
    -- Amount put on the customer's account (7), or paid off it (8; 11, a car-wash payment from the prepaid balance).
    ELSEIF id1 = 7 THEN
        UPDATE tblCustomer c SET c.CreditAmount = c.CreditAmount + Amount WHERE c.CustomerID = CustomerID;
    ELSEIF id1 = 8 OR id1 = 11 THEN
        UPDATE tblCustomer c SET c.CreditAmount = c.CreditAmount - Amount WHERE c.CustomerID = CustomerID;
    -- Loyalty points spent (16) or earned (17).
    ELSEIF id1 = 16 THEN
        UPDATE tblCustomer c SET c.Points = c.Points - Points WHERE c.CustomerID = CustomerID;
    ELSEIF id1 = 17 THEN
        UPDATE tblCustomer c SET c.Points = c.Points + Points WHERE c.CustomerID = CustomerID;
    -- A standing order put on one of the customer's schedules.
    ELSEIF id1 = 25 THEN
        INSERT INTO tblStandSchedule (StandOrderID, CustomerID, ScheduleID, MainOrderID) VALUES (MainOrderID, CustomerID, StandOrderID, MainOrderID);
    END IF;
END//

CREATE OR REPLACE PROCEDURE sp_CustomerPaid(
    IN `id1` INT,
    IN `Balance` DOUBLE,
    IN `CustomerID` INT,
    IN `OrderID` INT,
    IN `Paid` DOUBLE,
    IN `PaymentID` INT,
    IN `Total` DOUBLE,
    IN `UserID` INT)
BEGIN
    -- What was paid on an order or on the customer's account.
    IF id1 = 1 THEN
        INSERT INTO tblCustomerPaid (CustomerID, PaymentID, Total, Paid, Balance, UserID, OrderID)
            VALUES (CustomerID, PaymentID, Total, Paid, Balance, UserID, OrderID);
    -- An order's paid records take the payment type it was settled with (the callers send it in CustomerID).
    ELSEIF id1 = 16 THEN
        UPDATE tblCustomerPaid p SET p.PaymentID = CustomerID WHERE p.OrderID = OrderID;
    -- A cancelled order's paid records go.
    ELSEIF id1 = 18 THEN
        DELETE FROM tblCustomerPaid WHERE tblCustomerPaid.OrderID = OrderID;
    END IF;
END//

CREATE OR REPLACE PROCEDURE sp_PointsHistory(
    IN `id1` INT,
    IN `Amount` DOUBLE,
    IN `CustomerID` INT,
    IN `LessPoints` DOUBLE,
    IN `LoyaltyPoints` DOUBLE,
    IN `OrderID` INT,
    IN `UserID` INT)
BEGIN
    IF id1 = 1 THEN
        INSERT INTO tblPointsHistory (LoyaltyPoints, LessPoints, CustomerID, UserID, OrderID, Amount)
            VALUES (LoyaltyPoints, LessPoints, CustomerID, UserID, OrderID, Amount);
    END IF;
END//

CREATE OR REPLACE PROCEDURE sp_Voucher(
    IN `id1` INT,
    IN `Amount` DOUBLE,
    IN `ID` INT,
    IN `OrderID` INT)
BEGIN
    -- Amount spent from a voucher.
    IF id1 = 5 THEN
        UPDATE tblVoucher v SET v.Balance = v.Balance - Amount WHERE v.ID = ID;
    -- A refund paid back onto a voucher for the customer (the caller sends the customer in OrderID).
    ELSEIF id1 = 11 THEN
        INSERT INTO tblVoucher (CustomerID, Amount, Balance) VALUES (OrderID, Amount, Amount);
    END IF;
END//
DELIMITER ;
