-- Seed data for the SQL Server stand-in's SQLite database: the lookup rows the app reads
-- (regions, districts, wards, sectors, countries, prices, exchange rates and service fees).
INSERT INTO Regions (RegionCode, RegionName) VALUES
  ('DSM', 'Dar es Salaam'), ('ARS', 'Arusha'), ('DOD', 'Dodoma'), ('MWZ', 'Mwanza');

INSERT INTO Districts (DistrictCode, RegionCode, RegionName, DistrictName) VALUES
  ('DSM01', 'DSM', 'Dar es Salaam', 'Ilala'), ('DSM02', 'DSM', 'Dar es Salaam', 'Kinondoni'),
  ('DSM03', 'DSM', 'Dar es Salaam', 'Temeke'), ('ARS01', 'ARS', 'Arusha', 'Arusha City'),
  ('ARS02', 'ARS', 'Arusha', 'Arumeru'), ('DOD01', 'DOD', 'Dodoma', 'Dodoma City'),
  ('DOD02', 'DOD', 'Dodoma', 'Chamwino'), ('MWZ01', 'MWZ', 'Mwanza', 'Nyamagana'),
  ('MWZ02', 'MWZ', 'Mwanza', 'Ilemela');

INSERT INTO Wards (DistrictCode, DistrictName, WardName) VALUES
  ('DSM01', 'Ilala', 'Kariakoo'), ('DSM01', 'Ilala', 'Upanga Mashariki'), ('DSM01', 'Ilala', 'Mchikichini'),
  ('DSM02', 'Kinondoni', 'Msasani'), ('DSM02', 'Kinondoni', 'Mikocheni'), ('DSM02', 'Kinondoni', 'Kawe'),
  ('DSM03', 'Temeke', 'Chang''ombe'), ('DSM03', 'Temeke', 'Mbagala'), ('DSM03', 'Temeke', 'Keko'),
  ('ARS01', 'Arusha City', 'Kaloleni'), ('ARS01', 'Arusha City', 'Sekei'), ('ARS01', 'Arusha City', 'Themi'),
  ('ARS02', 'Arumeru', 'Usa River'), ('ARS02', 'Arumeru', 'Tengeru'),
  ('DOD01', 'Dodoma City', 'Makole'), ('DOD01', 'Dodoma City', 'Uhuru'), ('DOD01', 'Dodoma City', 'Kiwanja cha Ndege'),
  ('DOD02', 'Chamwino', 'Buigiri'), ('DOD02', 'Chamwino', 'Chamwino'),
  ('MWZ01', 'Nyamagana', 'Igogo'), ('MWZ01', 'Nyamagana', 'Mirongo'),
  ('MWZ02', 'Ilemela', 'Kirumba'), ('MWZ02', 'Ilemela', 'Pasiansi');

INSERT INTO Sectors (SectorName) VALUES ('Agriculture'), ('Manufacturing'), ('Tourism'), ('Energy');

INSERT INTO SubSectors (SectorName, SubSectorName) VALUES
  ('Agriculture', 'Crop farming'), ('Agriculture', 'Livestock'),
  ('Manufacturing', 'Food processing'), ('Manufacturing', 'Textiles'),
  ('Tourism', 'Hotels'), ('Tourism', 'Tour operators'),
  ('Energy', 'Solar power'), ('Energy', 'Hydropower');

INSERT INTO Countries (CountryName, CountryValue) VALUES
  ('Tanzania', 'TZ'), ('Kenya', 'KE'), ('Uganda', 'UG'), ('Rwanda', 'RW'), ('South Africa', 'ZA'),
  ('United States', 'US'), ('United Kingdom', 'GB'), ('China', 'CN'), ('India', 'IN'),
  ('United Arab Emirates', 'AE'), ('Germany', 'DE'), ('Netherlands', 'NL');

-- Price per application type, multiplied by the chosen currency's rate.
INSERT INTO COIPrices (ApplicationType, Price) VALUES
  ('New', 1000.00), ('Expansion', 500.00), ('Amendment', 100.00), ('Extension', 100.00);

INSERT INTO ExchangeRates (Currency, CurrencyDesc, Rate) VALUES
  ('TZS', 'Tanzanian Shillings', 1.00), ('USD', 'US Dollars', 2500.00);

-- Fees in TZS by service; the _Foreign rows apply to foreign, JV and mixed ownership.
INSERT INTO tblService (ServiceName, Status, Fee, GFSCode, Currency) VALUES
  ('New', '1', 1000000.00, '142202540033', 'TZS'),
  ('New_Foreign', '1', 2500000.00, '142202540033', 'TZS'),
  ('Expansion', '1', 500000.00, '142202540033', 'TZS'),
  ('Expansion_Foreign', '1', 1250000.00, '142202540033', 'TZS'),
  ('Additional_Amount', '1', 500000.00, '142202540033', 'TZS');
