-- Creates the database and the user that the connection strings name; run as root.
CREATE DATABASE IF NOT EXISTS Diagnostics;
CREATE USER IF NOT EXISTS 'diagnostics'@'localhost' IDENTIFIED BY 'diagnostics';
CREATE USER IF NOT EXISTS 'diagnostics'@'127.0.0.1' IDENTIFIED BY 'diagnostics';
GRANT ALL ON Diagnostics.* TO 'diagnostics'@'localhost';
GRANT ALL ON Diagnostics.* TO 'diagnostics'@'127.0.0.1';
