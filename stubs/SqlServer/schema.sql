-- Stand-in for SQL Server: the tables that the dialog's SQL names, with only the columns that it uses,
-- and a few demo rows. Run by TdsServer when its database file is new.
CREATE TABLE vw__Konfiguracja (vwcg_Section varchar(50), vwcg_User int);
CREATE TABLE gr__KonfiguracjaEx (cge_Section varchar(50), cge_User int);
CREATE TABLE zst__Ewid (zst_Id int PRIMARY KEY, zst_Nazwa varchar(50));

INSERT INTO zst__Ewid VALUES (12, 'Sprzedaż');
INSERT INTO vw__Konfiguracja VALUES ('Kontrahenci', 1);
INSERT INTO vw__Konfiguracja VALUES ('Dok#12', 1);
INSERT INTO gr__KonfiguracjaEx VALUES ('Dok#12', 1);
INSERT INTO gr__KonfiguracjaEx VALUES ('Towary', 1);
INSERT INTO vw__Konfiguracja VALUES ('Kontrahenci', 2);
INSERT INTO gr__KonfiguracjaEx VALUES ('Magazyny', 2);
