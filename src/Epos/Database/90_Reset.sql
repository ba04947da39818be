-- The rest of the tables the data reset (ClearData) empties, its log, and the duplicate removal.
-- Part of the point-of-sale database (run with the other scripts of this folder: cat src/Epos/Database/*.sql | mariadb).
USE NewRetailDer;
SET sql_mode = 'NO_ENGINE_SUBSTITUTION';

CREATE TABLE IF NOT EXISTS tblAppointment (`ID` INT NOT NULL AUTO_INCREMENT PRIMARY KEY);
CREATE TABLE IF NOT EXISTS tblAppointmentDetails (`ID` INT NOT NULL AUTO_INCREMENT PRIMARY KEY);
CREATE TABLE IF NOT EXISTS tblDeliveryDetails (`ID` INT NOT NULL AUTO_INCREMENT PRIMARY KEY);
CREATE TABLE IF NOT EXISTS tblDriver (`ID` INT NOT NULL AUTO_INCREMENT PRIMARY KEY);
CREATE TABLE IF NOT EXISTS tblIns (`ID` INT NOT NULL AUTO_INCREMENT PRIMARY KEY);
CREATE TABLE IF NOT EXISTS tblInsBtns (`ID` INT NOT NULL AUTO_INCREMENT PRIMARY KEY);
CREATE TABLE IF NOT EXISTS tblPostCodeDetail (`ID` INT NOT NULL AUTO_INCREMENT PRIMARY KEY);
CREATE TABLE IF NOT EXISTS tblRegNo (`ID` INT NOT NULL AUTO_INCREMENT PRIMARY KEY);
CREATE TABLE IF NOT EXISTS tblTables (`ID` INT NOT NULL AUTO_INCREMENT PRIMARY KEY);
CREATE TABLE IF NOT EXISTS tblDiscountType (`ID` INT NOT NULL AUTO_INCREMENT PRIMARY KEY);
CREATE TABLE IF NOT EXISTS tblZreportHistory (`ID` INT NOT NULL AUTO_INCREMENT PRIMARY KEY);
CREATE TABLE IF NOT EXISTS tblOrderLog (`ID` INT NOT NULL AUTO_INCREMENT PRIMARY KEY);
CREATE TABLE IF NOT EXISTS tblFirstPrint (`ID` INT NOT NULL AUTO_INCREMENT PRIMARY KEY);
-- When the data was cleared (ClearData inserts one value, no column list).
CREATE TABLE IF NOT EXISTS tblClearDataLogs (`ClearDate` DATETIME NOT NULL);

DELIMITER //
-- Products entered twice under one barcode: the first one entered stays.
CREATE OR REPLACE PROCEDURE sp_RemoveDuplicate()
BEGIN
    DELETE p FROM tblProducts p JOIN tblProducts q ON q.Barcode = p.Barcode AND q.ProductID < p.ProductID
    WHERE IFNULL(p.Barcode, '') <> '';
END//
DELIMITER ;
