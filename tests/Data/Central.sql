-- jdoe signs in with its keyword, asmith through the directory (accounts file), nobody has no access.
INSERT INTO BUSINESS (BUSINESSID, DESCRIPTION) VALUES (3, 'Main Auction'), (4, 'North Auction');
INSERT INTO USER (USERID, USERNAME, FIRSTNAME, LASTNAME, KEYWORD) VALUES (1, 'jdoe', 'John', 'Doe', 'secret'), (2, 'asmith', 'Ann', 'Smith', '');
INSERT INTO BUSINESS_USER VALUES (1, 3, 1), (2, 3, 2);
