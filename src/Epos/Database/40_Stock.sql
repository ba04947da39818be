-- Products' stock: the product's stock on hand, option sizes and stock batches, as sales, refunds and cancellations move them.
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
    `CaseQty` DOUBLE NOT NULL DEFAULT 0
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
    IN `ProductID` INT,
    IN `Qty` DOUBLE)
BEGIN
    -- Stock given back (20) or sold (21).
    IF id1 = 20 THEN
        UPDATE tblProducts p SET p.StockOnHand = p.StockOnHand + Qty WHERE p.ProductID = ProductID;
    ELSEIF id1 = 21 THEN
        UPDATE tblProducts p SET p.StockOnHand = p.StockOnHand - Qty WHERE p.ProductID = ProductID;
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
    IN `ID` INT,
    IN `ProductID` INT,
    IN `Qty` INT,
    IN `stock` INT)
BEGIN
    -- A batch's stock set to @stock, or @Qty taken from it by a sale.
    IF id1 = 2 THEN
        IF `stock` IS NOT NULL THEN
            UPDATE tblStock s SET s.Stock = `stock` WHERE s.ID = ID;
        ELSE
            UPDATE tblStock s SET s.Stock = s.Stock - Qty, s.StockOut = s.StockOut + Qty WHERE s.ID = ID;
        END IF;
    -- Qty given back to a batch.
    ELSEIF id1 = 3 THEN
        UPDATE tblStock s SET s.Stock = s.Stock + Qty, s.StockOut = s.StockOut - Qty WHERE s.ID = ID;
    -- A product's batches that still hold stock, oldest first: the order a sale takes them in.
    ELSEIF id1 = 21 THEN
        SELECT s.* FROM tblStock s WHERE s.ProductID = ProductID AND s.Stock > 0 ORDER BY s.ID;
    -- A product's batches, newest first (a refund puts stock back into the newest).
    ELSEIF id1 = 25 THEN
        SELECT s.* FROM tblStock s WHERE s.ProductID = ProductID ORDER BY s.ID DESC;
    END IF;
END//
DELIMITER ;
