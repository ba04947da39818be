-- Products and their stock: stock on hand, option sizes and stock batches as they are booked in and as sales, refunds
-- and cancellations move them; the product import.
-- Part of the point-of-sale database (run with the other scripts of this folder: cat src/Epos/Database/*.sql | mariadb).
USE NewRetailDer;
SET sql_mode = 'NO_ENGINE_SUBSTITUTION';

CREATE TABLE IF NOT EXISTS tblProducts (
    `ProductID` INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
    `Barcode` VARCHAR(100) NULL,
    `Description` VARCHAR(255) NULL,
    `Cost` DOUBLE NOT NULL DEFAULT 0,
    `Retail` DOUBLE NOT NULL DEFAULT 0,
    `CategoryID` INT NULL,
    `SKU` VARCHAR(100) NULL,
    `KgPrice` DOUBLE NOT NULL DEFAULT 0,
    `SupplierID` INT NULL,
    `EposDepartmentID` INT NULL,
    `Vat` DOUBLE NOT NULL DEFAULT 0,
    `VatType` VARCHAR(50) NULL,
    `StockOnHand` DOUBLE NOT NULL DEFAULT 0,
    `CaseQty` DOUBLE NOT NULL DEFAULT 0,
    `RetailEx` DOUBLE NOT NULL DEFAULT 0,
    `VatAmt` DOUBLE NOT NULL DEFAULT 0
);

-- Sizes (options) of a product, each with its own stock.
CREATE TABLE IF NOT EXISTS tblSize (
    `SizeID` INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
    `ProductID` INT NULL,
    `Size` VARCHAR(100) NULL,
    `Stock` DOUBLE NOT NULL DEFAULT 0
);

-- Stock batches: what was booked in (Stock is what is left of it), used first in first out.
CREATE TABLE IF NOT EXISTS tblStock (
    `ID` INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
    `ProductID` INT NULL,
    `Stock` INT NOT NULL DEFAULT 0,
    `StockOut` INT NOT NULL DEFAULT 0,
    `Type` VARCHAR(50) NULL,
    `BatchNo` VARCHAR(100) NULL,
    `Cost` DOUBLE NOT NULL DEFAULT 0,
    `SupplierID` INT NULL,
    `UserID` INT NULL,
    `MachineID` VARCHAR(255) NULL,
    `MachineUser` VARCHAR(255) NULL,
    `MachineTime` DATETIME NULL,
    `StockDate` DATETIME NOT NULL DEFAULT CURRENT_TIMESTAMP
);

DELIMITER //
CREATE OR REPLACE PROCEDURE sp_Products(
    IN `id1` INT,
    IN `Action` INT,
    IN `selectoption` INT,
    INOUT `ProductID` INT,
    IN `Qty` DOUBLE,
    IN `CategoryID` INT,
    IN `Barcode` VARCHAR(100),
    IN `Description` VARCHAR(255),
    IN `SupplierID` INT,
    IN `Cost` VARCHAR(50),
    IN `Retail` VARCHAR(50),
    IN `RetailEx` DOUBLE,
    IN `VatAmt` DOUBLE,
    IN `KgPrice` VARCHAR(50),
    IN `SKU` VARCHAR(100),
    IN `Vat` DOUBLE,
    IN `EposDepartmentID` INT,
    IN `StockOnHand` VARCHAR(50),
    IN `CaseQty` VARCHAR(50),
    IN `VatType` INT)
BEGIN
    -- A product saved by the add-product dialog: new (1, the new key comes back in @ProductID) or changed (2).
    IF id1 = 1 THEN
        INSERT INTO tblProducts (Barcode, Description, Cost, Retail, RetailEx, VatAmt, KgPrice, CaseQty, SupplierID, EposDepartmentID, Vat, VatType)
            VALUES (Barcode, Description, IFNULL(Cost, 0), IFNULL(Retail, 0), IFNULL(RetailEx, 0), IFNULL(VatAmt, 0), IFNULL(KgPrice, 0),
                IFNULL(CaseQty, 0), SupplierID, EposDepartmentID, IFNULL(Vat, 0), VatType);
        SET ProductID = LAST_INSERT_ID();
    ELSEIF id1 = 2 THEN
        UPDATE tblProducts p SET p.Barcode = Barcode, p.Description = Description, p.Cost = IFNULL(Cost, 0), p.Retail = IFNULL(Retail, 0),
            p.RetailEx = IFNULL(RetailEx, 0), p.VatAmt = IFNULL(VatAmt, 0), p.KgPrice = IFNULL(KgPrice, 0), p.CaseQty = IFNULL(CaseQty, 0),
            p.SupplierID = SupplierID, p.EposDepartmentID = EposDepartmentID, p.Vat = IFNULL(Vat, 0), p.VatType = VatType
        WHERE p.ProductID = ProductID;
    -- A product deleted (4); its prices changed (5); a barcode no product has yet (6).
    ELSEIF id1 = 4 THEN
        DELETE FROM tblProducts WHERE tblProducts.ProductID = ProductID;
    ELSEIF id1 = 5 THEN
        UPDATE tblProducts p SET p.Retail = Retail, p.RetailEx = RetailEx, p.VatAmt = VatAmt, p.KgPrice = KgPrice WHERE p.ProductID = ProductID;
    ELSEIF id1 = 6 THEN
        SELECT CAST(n.Code AS CHAR) AS Barcode FROM (SELECT 2000000000000 + FLOOR(RAND() * 999999999) AS Code) n
        WHERE NOT EXISTS (SELECT 1 FROM tblProducts p WHERE p.Barcode = CAST(n.Code AS CHAR));
    -- Stock given back (20) or sold (21).
    ELSEIF id1 = 20 THEN
        UPDATE tblProducts p SET p.StockOnHand = p.StockOnHand + Qty WHERE p.ProductID = ProductID;
    ELSEIF id1 = 21 THEN
        UPDATE tblProducts p SET p.StockOnHand = p.StockOnHand - Qty WHERE p.ProductID = ProductID;
    -- A product of a category, for the web shop.
    ELSEIF Action = 90 THEN
        SELECT p.*, p.Description AS ProductName FROM tblProducts p WHERE p.ProductID = ProductID AND (IFNULL(CategoryID, 0) = 0 OR p.CategoryID = CategoryID);
    -- Import: every product deleted (22); a product added (72), or added unless its barcode exists (96).
    ELSEIF selectoption = 22 THEN
        DELETE FROM tblProducts;
    ELSEIF selectoption = 72 OR selectoption = 96 THEN
        SET ProductID = (SELECT MIN(p.ProductID) FROM tblProducts p WHERE p.Barcode = Barcode);
        IF selectoption = 72 OR ProductID IS NULL THEN
            INSERT INTO tblProducts (Barcode, Description, CategoryID, SupplierID, Cost, Retail, KgPrice, SKU, Vat, EposDepartmentID, StockOnHand, CaseQty, VatType)
                VALUES (Barcode, Description, CategoryID, SupplierID, IFNULL(CAST(NULLIF(Cost, '') AS DOUBLE), 0), IFNULL(CAST(NULLIF(Retail, '') AS DOUBLE), 0),
                    IFNULL(CAST(NULLIF(KgPrice, '') AS DOUBLE), 0), SKU, IFNULL(Vat, 0), EposDepartmentID, IFNULL(CAST(NULLIF(StockOnHand, '') AS DOUBLE), 0),
                    IFNULL(CAST(NULLIF(CaseQty, '') AS DOUBLE), 0), VatType);
            SET ProductID = LAST_INSERT_ID();
        END IF;
    END IF;
END//

CREATE OR REPLACE PROCEDURE sp_Size(
    IN `id1` INT,
    IN `SizeID` INT,
    IN `Qty` DOUBLE)
BEGIN
    -- A size's stock sold (5) or given back (6).
    IF id1 = 5 THEN
        UPDATE tblSize s SET s.Stock = s.Stock - Qty WHERE s.SizeID = SizeID;
    ELSEIF id1 = 6 THEN
        UPDATE tblSize s SET s.Stock = s.Stock + Qty WHERE s.SizeID = SizeID;
    END IF;
END//

CREATE OR REPLACE PROCEDURE sp_Stock(
    IN `id1` INT,
    INOUT `ID` INT,
    IN `ProductID` INT,
    IN `Qty` INT,
    IN `stock` INT,
    IN `StockOut` INT,
    IN `Type` VARCHAR(50),
    IN `BatchNo` VARCHAR(100),
    IN `Cost` DOUBLE,
    IN `SupplierID` INT,
    IN `MachineID` VARCHAR(255),
    IN `MachineUser` VARCHAR(255),
    IN `MachineTime` VARCHAR(20),
    IN `fromDate` VARCHAR(30),
    IN `toDate` VARCHAR(30))
BEGIN
    -- A batch booked in by the user in MachineUser: the new key comes back in @ID, the product's stock on hand grows.
    IF id1 = 1 THEN
        INSERT INTO tblStock (ProductID, Stock, StockOut, `Type`, BatchNo, Cost, SupplierID, UserID, MachineID, MachineUser, MachineTime)
            VALUES (ProductID, `stock`, IFNULL(StockOut, 0), `Type`, BatchNo, IFNULL(Cost, 0), SupplierID, MachineUser, MachineID, MachineUser, NOW());
        SET ID = LAST_INSERT_ID();
        UPDATE tblProducts p SET p.StockOnHand = p.StockOnHand + `stock` WHERE p.ProductID = ProductID;
    -- A batch's stock set to @stock, or @Qty taken from it by a sale.
    ELSEIF id1 = 2 THEN
        IF `stock` IS NOT NULL THEN
            UPDATE tblStock s SET s.Stock = `stock` WHERE s.ID = ID;
        ELSE
            UPDATE tblStock s SET s.Stock = s.Stock - Qty, s.StockOut = s.StockOut + Qty WHERE s.ID = ID;
        END IF;
    -- Qty given back to a batch.
    ELSEIF id1 = 3 THEN
        UPDATE tblStock s SET s.Stock = s.Stock + Qty, s.StockOut = s.StockOut - Qty WHERE s.ID = ID;
    -- Stock history: every batch, newest first.
    ELSEIF id1 = 11 THEN
        SELECT s.*, p.Description AS ProductName FROM tblStock s LEFT JOIN tblProducts p ON p.ProductID = s.ProductID ORDER BY s.ID DESC;
    -- A product's batches that still hold stock, oldest first: the order a sale takes them in.
    ELSEIF id1 = 21 THEN
        SELECT s.* FROM tblStock s WHERE s.ProductID = ProductID AND s.Stock > 0 ORDER BY s.ID;
    -- The next batch number (23); the batch with a batch number (24).
    ELSEIF id1 = 23 THEN
        SELECT CAST(IFNULL(MAX(s.ID), 0) + 1 AS CHAR) AS BatchNo FROM tblStock s;
    ELSEIF id1 = 24 THEN
        SELECT s.* FROM tblStock s WHERE s.BatchNo = BatchNo ORDER BY s.ID LIMIT 1;
    -- A product's batches, newest first (a refund puts stock back into the newest).
    ELSEIF id1 = 25 THEN
        SELECT s.* FROM tblStock s WHERE s.ProductID = ProductID ORDER BY s.ID DESC;
    -- A product's last batch (26); one batch (27); all of a product's batches (28).
    ELSEIF id1 = 26 THEN
        SELECT s.* FROM tblStock s WHERE s.ProductID = ProductID ORDER BY s.ID DESC LIMIT 1;
    ELSEIF id1 = 27 THEN
        SELECT s.* FROM tblStock s WHERE s.ID = ID;
    ELSEIF id1 = 28 THEN
        SELECT s.* FROM tblStock s WHERE s.ProductID = ProductID ORDER BY s.ID;
    -- Batches booked between two dates (33), and what was sold from one (34).
    ELSEIF id1 = 33 THEN
        SELECT s.* FROM tblStock s WHERE DATE(s.StockDate) >= DATE(fromDate) AND DATE(s.StockDate) <= DATE(toDate) ORDER BY s.ID;
    ELSEIF id1 = 34 THEN
        SELECT o.* FROM tblOrderStock o WHERE o.StockID = ID ORDER BY o.ID;
    END IF;
END//
DELIMITER ;
