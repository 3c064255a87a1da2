-- SelvaZa schema: a table for each entity in the build, columns named as its properties;
-- ExpAccount.egname is read from expgroup, as ExpAccount.ShowList's join does.
-- PODetail's and PayTerm's tables are named by hidden strings, so they are not here (README).

CREATE TABLE IF NOT EXISTS expgroup (
    egid serial PRIMARY KEY,
    egname text,
    compid integer
);

CREATE TABLE IF NOT EXISTS expaccount (
    expid serial PRIMARY KEY,
    expname text,
    egid integer,
    compid integer
);

CREATE TABLE IF NOT EXISTS exprecords (
    expno text,
    expdate timestamp,
    refno text,
    refdate timestamp,
    egname text,
    eid integer,
    egid integer,
    expname text,
    expamount double precision,
    expby text,
    compid integer,
    remark text,
    yearid integer
);

CREATE TABLE IF NOT EXISTS customer (
    custid serial PRIMARY KEY,
    custname text
);

CREATE TABLE IF NOT EXISTS fiheader (
    invid serial PRIMARY KEY,
    invno text,
    invdate timestamp,
    custid integer,
    refno text,
    refdate timestamp,
    custname text,
    remark text,
    yearid integer,
    compid integer,
    duedate timestamp,
    addr text,
    city text,
    state text,
    country text,
    netamount double precision,
    totalamount double precision,
    shipamount double precision,
    transname text,
    extraamount double precision,
    contactperson text,
    zip text,
    storename text,
    discper double precision,
    discamt double precision,
    payterm text,
    taxamount1 double precision,
    taxamount2 double precision,
    taxrate1 double precision,
    taxrate2 double precision,
    othertxt text,
    billaddr text,
    billcity text,
    billstate text,
    billcountry text,
    billzip text,
    vehicle text,
    deliverytxt text,
    pfamount double precision,
    exciseper double precision,
    exciseamount double precision,
    insamount double precision
);

CREATE TABLE IF NOT EXISTS fiitem (
    invid integer,
    itemid integer,
    itemcode text,
    itemname text,
    price double precision,
    quantity double precision,
    totalamt double precision,
    unit text,
    srno integer
);

CREATE TABLE IF NOT EXISTS invheader (
    invid serial PRIMARY KEY,
    netamount double precision
);

CREATE TABLE IF NOT EXISTS invitem (
    invid integer,
    itemid integer,
    itemcode text,
    itemname text,
    price double precision,
    quantity double precision,
    discper double precision,
    discamt double precision,
    totalamt double precision,
    unit text,
    srno integer,
    taxrate1 double precision,
    taxamount1 double precision
);

CREATE TABLE IF NOT EXISTS servinvheader (
    invid serial PRIMARY KEY,
    netamount double precision
);

CREATE TABLE IF NOT EXISTS finyear (
    fromdate timestamp,
    todate timestamp,
    closed integer,
    periodname text
);

CREATE TABLE IF NOT EXISTS gensettings (
    emailhost text,
    emailuser text,
    emailpass text,
    emaildefault text,
    emailname text
);

CREATE TABLE IF NOT EXISTS repfiles (
    repName text,
    repFileType text,
    RPTname text,
    rtfilename text,
    printMode text,
    custadoption integer
);

-- What is still to be paid on each sales invoice: its net amount.
CREATE OR REPLACE VIEW vw_fipending AS
    SELECT invid, netamount AS pending FROM fiheader;
