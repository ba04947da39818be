-- Product categories and their pages, suppliers, VAT types and offers.
-- Part of the point-of-sale database (run with the other scripts of this folder: cat src/Epos/Database/*.sql | mariadb).
USE NewRetailDer;
SET sql_mode = 'NO_ENGINE_SUBSTITUTION';

CREATE TABLE IF NOT EXISTS tblCategory (
    `CategoryID` INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
    `CategoryCode` VARCHAR(50) NULL,
    `Category` VARCHAR(255) NULL,
    `Status` TINYINT(1) NOT NULL DEFAULT 1,
    `Color` VARCHAR(50) NULL,
    `ForeColor` VARCHAR(50) NULL,
    `Width` INT NULL,
    `Height` INT NULL,
    `FontSize` INT NULL,
    `Image` LONGBLOB NULL,
    `AlphaOrder` INT NULL,
    `BtnPerPages` INT NULL,
    `IsBarcode` TINYINT(1) NOT NULL DEFAULT 0,
    `BtnPosition` INT NOT NULL DEFAULT 0,
    `WebAdded` TINYINT(1) NOT NULL DEFAULT 0,
    `WebUpdated` TINYINT(1) NOT NULL DEFAULT 1,
    `Deleted` TINYINT(1) NOT NULL DEFAULT 0
);

CREATE TABLE IF NOT EXISTS tblPages (
    `ID` INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
    `PageName` VARCHAR(100) NULL,
    `PageIndex` INT NULL,
    `CategoryID` INT NULL
);

-- Only the data reset (ClearData) names it.
CREATE TABLE IF NOT EXISTS tblSubCategory (
    `ID` INT NOT NULL AUTO_INCREMENT PRIMARY KEY
);

CREATE TABLE IF NOT EXISTS tblSupplier (
    `SupplierID` INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
    `SupplierCode` VARCHAR(50) NULL,
    `SupplierName` VARCHAR(255) NULL,
    `Type` VARCHAR(50) NULL,
    `Term` VARCHAR(50) NULL,
    `Address` VARCHAR(500) NULL,
    `PhoneNo` VARCHAR(100) NULL,
    `MobileNo` VARCHAR(100) NULL,
    `Fax` VARCHAR(100) NULL,
    `Email` VARCHAR(255) NULL,
    `IsActive` TINYINT(1) NOT NULL DEFAULT 1,
    `CreditAmount` DOUBLE NOT NULL DEFAULT 0
);

CREATE TABLE IF NOT EXISTS tblVatType (
    `ID` INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
    `Description` VARCHAR(100) NOT NULL,
    `VatPer` DOUBLE NOT NULL DEFAULT 0
);
INSERT IGNORE INTO tblVatType (ID, Description, VatPer) VALUES (1, 'No VAT', 0), (2, 'Standard', 20), (3, 'Reduced', 5);

CREATE TABLE IF NOT EXISTS tblOffers (
    `OfferID` INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
    `OfferName` VARCHAR(255) NULL
);
-- Only the data reset (ClearData) names these two.
CREATE TABLE IF NOT EXISTS tblOfferLink (
    `ID` INT NOT NULL AUTO_INCREMENT PRIMARY KEY
);
CREATE TABLE IF NOT EXISTS tblNewOffers (
    `ID` INT NOT NULL AUTO_INCREMENT PRIMARY KEY
);

DELIMITER //
CREATE OR REPLACE PROCEDURE sp_Category(
    IN `Action` INT,
    IN `id1` INT,
    IN `selectoption` INT,
    INOUT `CategoryID` INT,
    IN `CategoryCode` VARCHAR(50),
    IN `Category` VARCHAR(255),
    IN `Status` TINYINT(1),
    IN `Color` VARCHAR(50),
    IN `ForeColor` VARCHAR(50),
    IN `Width` INT,
    IN `Height` INT,
    IN `FontSize` INT,
    IN `Image` LONGBLOB,
    IN `AlphaOrder` INT,
    IN `BtnPerPages` INT,
    IN `IsBarcode` TINYINT(1),
    IN `BtnPosition` INT,
    IN `Alpha` TINYINT(1),
    IN `Description` VARCHAR(255),
    IN `Description_` TINYINT(1),
    IN `Barcode_` TINYINT(1))
BEGIN
    -- Button positions.
    IF Action = 5 THEN
        SELECT c.CategoryID, c.BtnPosition FROM tblCategory c WHERE c.Deleted = 0 ORDER BY c.BtnPosition;
    -- Every category (also as a table for the grid, id1 20).
    ELSEIF Action = 20 OR id1 = 20 THEN
        SELECT c.* FROM tblCategory c WHERE c.Deleted = 0 ORDER BY c.BtnPosition, c.CategoryID;
    -- One category.
    ELSEIF Action = 21 THEN
        SELECT c.* FROM tblCategory c WHERE c.CategoryID = CategoryID;
    -- The barcode category (25); the last category added (26).
    ELSEIF Action = 25 THEN
        SELECT c.* FROM tblCategory c WHERE c.IsBarcode = 1 AND c.Deleted = 0 ORDER BY c.CategoryID LIMIT 1;
    ELSEIF Action = 26 THEN
        SELECT c.* FROM tblCategory c WHERE c.Deleted = 0 ORDER BY c.CategoryID DESC LIMIT 1;
    -- A new category, placed last: the new key comes back in @CategoryID.
    ELSEIF Action = 22 THEN
        INSERT INTO tblCategory (CategoryCode, Category, Status, Color, ForeColor, Width, Height, FontSize, Image, AlphaOrder, BtnPerPages, IsBarcode, BtnPosition)
            SELECT CategoryCode, Category, IFNULL(Status, 1), Color, ForeColor, Width, Height, FontSize, Image, AlphaOrder, BtnPerPages, IFNULL(IsBarcode, 0),
                IFNULL(MAX(c.BtnPosition), 0) + 1 FROM tblCategory c;
        SET CategoryID = LAST_INSERT_ID();
    ELSEIF Action = 23 THEN
        UPDATE tblCategory c SET c.CategoryCode = CategoryCode, c.Category = Category, c.Status = IFNULL(Status, 1), c.Color = Color,
            c.ForeColor = ForeColor, c.Width = Width, c.Height = Height, c.FontSize = FontSize, c.Image = Image, c.AlphaOrder = AlphaOrder,
            c.BtnPerPages = BtnPerPages, c.IsBarcode = IFNULL(IsBarcode, 0), c.WebUpdated = 1
        WHERE c.CategoryID = CategoryID;
    -- A category deleted (kept for the web shop until it is told).
    ELSEIF Action = 4 THEN
        UPDATE tblCategory c SET c.Deleted = 1 WHERE c.CategoryID = CategoryID;
    -- One category's button look, applied to each category in turn.
    ELSEIF Action = 13 THEN
        UPDATE tblCategory c SET c.Color = Color, c.ForeColor = ForeColor, c.Width = Width, c.Height = Height, c.FontSize = FontSize,
            c.AlphaOrder = AlphaOrder, c.WebUpdated = 1
        WHERE c.CategoryID = CategoryID;
    ELSEIF Action = 6 THEN
        UPDATE tblCategory c SET c.BtnPosition = BtnPosition WHERE c.CategoryID = CategoryID;
    -- Active categories, by name or by button position.
    ELSEIF Action = 24 THEN
        SELECT c.* FROM tblCategory c WHERE c.Status = 1 AND c.Deleted = 0
        ORDER BY CASE WHEN Alpha THEN c.Category END, c.BtnPosition, c.CategoryID;
    -- Web shop: categories to add (14), update (16), delete (18); told they were added (15), updated (17), deleted (19).
    ELSEIF Action = 14 THEN
        SELECT c.* FROM tblCategory c WHERE c.WebAdded = 0 AND c.Deleted = 0;
    ELSEIF Action = 16 THEN
        SELECT c.* FROM tblCategory c WHERE c.WebAdded = 1 AND c.WebUpdated = 1 AND c.Deleted = 0;
    ELSEIF Action = 18 THEN
        SELECT c.* FROM tblCategory c WHERE c.Deleted = 1;
    ELSEIF Action = 15 THEN
        UPDATE tblCategory c SET c.WebAdded = 1, c.WebUpdated = 0 WHERE c.CategoryID = CategoryID;
    ELSEIF Action = 17 THEN
        UPDATE tblCategory c SET c.WebUpdated = 0 WHERE c.CategoryID = CategoryID;
    ELSEIF Action = 19 THEN
        DELETE FROM tblCategory WHERE tblCategory.CategoryID = CategoryID AND tblCategory.Deleted = 1;
    -- Import: the category with this name, made when missing.
    ELSEIF selectoption = 27 THEN
        SET CategoryID = (SELECT MIN(c.CategoryID) FROM tblCategory c WHERE c.Category = Description AND c.Deleted = 0);
        IF CategoryID IS NULL THEN
            INSERT INTO tblCategory (Category, IsBarcode, BtnPosition) SELECT Description, IFNULL(Barcode_, 0), IFNULL(MAX(c.BtnPosition), 0) + 1 FROM tblCategory c;
            SET CategoryID = LAST_INSERT_ID();
        END IF;
    END IF;
END//

CREATE OR REPLACE PROCEDURE sp_Pages(
    IN `Action` INT,
    IN `ID` INT,
    IN `CategoryID` INT,
    IN `tmpID` INT,
    IN `tmpPageName` VARCHAR(100),
    IN `tmpPageIndex` INT,
    IN `tmpCategoryID` INT)
BEGIN
    IF Action = 1 THEN
        INSERT INTO tblPages (PageName, PageIndex, CategoryID) VALUES (tmpPageName, tmpPageIndex, tmpCategoryID);
    ELSEIF Action = 2 THEN
        UPDATE tblPages p SET p.PageName = tmpPageName, p.PageIndex = tmpPageIndex, p.CategoryID = tmpCategoryID WHERE p.ID = tmpID;
    ELSEIF Action = 3 THEN
        SELECT p.* FROM tblPages p WHERE p.ID = ID;
    ELSEIF Action = 4 THEN
        SELECT p.* FROM tblPages p WHERE p.CategoryID = CategoryID ORDER BY p.PageIndex;
    ELSEIF Action = 5 THEN
        DELETE FROM tblPages WHERE tblPages.ID = ID;
    ELSEIF Action = 6 THEN
        DELETE FROM tblPages WHERE tblPages.CategoryID = CategoryID;
    END IF;
END//

CREATE OR REPLACE PROCEDURE sp_Supplier(
    IN `selectoption` INT,
    INOUT `SupplierID` INT,
    IN `SupplierCode` VARCHAR(50),
    IN `SupplierName` VARCHAR(255),
    IN `Type` VARCHAR(50),
    IN `Term` VARCHAR(50),
    IN `Address` VARCHAR(500),
    IN `PhoneNo` VARCHAR(100),
    IN `MobileNo` VARCHAR(100),
    IN `Fax` VARCHAR(100),
    IN `Email` VARCHAR(255),
    IN `IsActive` TINYINT(1),
    IN `CreditAmount` DOUBLE,
    IN `Name` VARCHAR(255),
    IN `Description` VARCHAR(255),
    IN `Description_` TINYINT(1),
    IN `Address1` VARCHAR(255),
    IN `Address2` VARCHAR(255),
    IN `Address3` VARCHAR(255),
    IN `Address4` VARCHAR(255),
    IN `Phone` VARCHAR(100),
    IN `Contact` VARCHAR(255),
    IN `Active` VARCHAR(10),
    IN `Supplierdept` INT)
BEGIN
    -- A new supplier: the new key comes back in @SupplierID.
    IF selectoption = 1 THEN
        INSERT INTO tblSupplier (SupplierCode, SupplierName, `Type`, Term, Address, PhoneNo, MobileNo, Fax, Email, IsActive, CreditAmount)
            VALUES (SupplierCode, SupplierName, `Type`, Term, Address, PhoneNo, MobileNo, Fax, Email, IFNULL(IsActive, 1), IFNULL(CreditAmount, 0));
        SET SupplierID = LAST_INSERT_ID();
    ELSEIF selectoption = 2 THEN
        UPDATE tblSupplier s SET s.SupplierCode = SupplierCode, s.SupplierName = SupplierName, s.`Type` = `Type`, s.Term = Term, s.Address = Address,
            s.PhoneNo = PhoneNo, s.MobileNo = MobileNo, s.Fax = Fax, s.Email = Email, s.IsActive = IFNULL(IsActive, 1), s.CreditAmount = IFNULL(CreditAmount, 0)
        WHERE s.SupplierID = SupplierID;
    ELSEIF selectoption = 3 THEN
        SELECT s.* FROM tblSupplier s ORDER BY s.SupplierName;
    -- Import: the supplier with this name, made when missing.
    ELSEIF selectoption = 7 THEN
        SET SupplierID = (SELECT MIN(s.SupplierID) FROM tblSupplier s WHERE s.SupplierName = Description);
        IF SupplierID IS NULL THEN
            INSERT INTO tblSupplier (SupplierName) VALUES (Description);
            SET SupplierID = LAST_INSERT_ID();
        END IF;
    END IF;
END//

CREATE OR REPLACE PROCEDURE spGetVatType(
    IN `selectoption` INT,
    INOUT `ID` INT,
    IN `Description` VARCHAR(100),
    IN `Vat` DOUBLE)
BEGIN
    -- The VAT type with this description, made when missing, with its rate.
    IF selectoption = 1 THEN
        SET ID = (SELECT MIN(v.ID) FROM tblVatType v WHERE v.Description = Description);
        IF ID IS NULL THEN
            INSERT INTO tblVatType (Description, VatPer) VALUES (Description, IFNULL(Vat, 0));
            SET ID = LAST_INSERT_ID();
        END IF;
    -- The type without VAT.
    ELSEIF selectoption = 2 THEN
        SET ID = (SELECT MIN(v.ID) FROM tblVatType v WHERE v.VatPer = 0);
    ELSEIF selectoption = 3 THEN
        SELECT v.ID, v.Description, v.VatPer FROM tblVatType v ORDER BY v.ID;
    END IF;
END//

CREATE OR REPLACE PROCEDURE sp_Offers(
    IN `Action` INT)
BEGIN
    IF Action = 1 THEN
        SELECT o.OfferID, o.OfferName FROM tblOffers o ORDER BY o.OfferName;
    END IF;
END//
DELIMITER ;
