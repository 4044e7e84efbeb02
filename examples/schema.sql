-- The tables of the examples, for PostgreSQL; safe to run again:
--   psql -h 127.0.0.1 -U ii -d ii -f examples/schema.sql
-- Every table the runtime writes ends with the system Z_ columns (?_Z_CREATE?, z_create_s in
-- src/ii_z_mt_l.sql.cs): Z_CANCEL is ' ' for a live row and '1' for a cancelled one; the others
-- tell when and by whom the row was added and last written.

-- The customers of customer_1.txt and customer_2.txt.
CREATE TABLE IF NOT EXISTS CUSTOMER (
    CODE CHAR(6) NOT NULL,
    NAME VARCHAR(30) NOT NULL DEFAULT '',
    AMOUNT DECIMAL(9,0),
    Z_CANCEL CHAR(1) NOT NULL DEFAULT ' ',
    Z_INSERT_TIME TIMESTAMP,
    Z_INSERT_PERSON VARCHAR(20) NOT NULL DEFAULT '',
    Z_UPDATE_TIME TIMESTAMP,
    Z_UPDATE_PERSON VARCHAR(20) NOT NULL DEFAULT '',
    CONSTRAINT CUSTOMER_KEY PRIMARY KEY (CODE),
    -- The credit limit; a larger amount is refused by the database, not by the screen.
    CONSTRAINT CUSTOMER_CREDIT_LIMIT CHECK (AMOUNT <= 10000000)
);

-- The system table of lines and values: SYSTEM_KEY1 is the kind, SYSTEM_KEY2 the name.
--   COPY=@NAME  lines: SYSTEM_KEY1 'ZZZZZZ_COPY', SYSTEM_KEY2 NAME padded to 25 and then a
--               5-digit sequence, SYSTEM_ETC the script line.
--   !NAME       kept values: SYSTEM_KEY1 'ZZZZZZ_KEEP:' and the person, SYSTEM_KEY2 NAME.
--   _MA_NAME    SYSTEM_KEY1 'ZZZZZZ_PART2:' and the menu permission and part, SYSTEM_KEY2 NAME.
CREATE TABLE IF NOT EXISTS ZZZZZZ_ETC_TABLE (
    SYSTEM_KEY1 CHAR(40) NOT NULL,
    SYSTEM_KEY2 CHAR(30) NOT NULL,
    SYSTEM_ETC VARCHAR(1000) NOT NULL DEFAULT '',
    Z_CANCEL CHAR(1) NOT NULL DEFAULT ' ',
    Z_INSERT_TIME TIMESTAMP,
    Z_INSERT_PERSON VARCHAR(20) NOT NULL DEFAULT '',
    Z_UPDATE_TIME TIMESTAMP,
    Z_UPDATE_PERSON VARCHAR(20) NOT NULL DEFAULT '',
    CONSTRAINT ZZZZZZ_ETC_TABLE_KEY PRIMARY KEY (SYSTEM_KEY1, SYSTEM_KEY2)
);

-- The customer fields that customer_1.txt and customer_2.txt take with COPY=@CUSTOMER.
INSERT INTO ZZZZZZ_ETC_TABLE (SYSTEM_KEY1, SYSTEM_KEY2, SYSTEM_ETC) VALUES
    ('ZZZZZZ_COPY', RPAD('CUSTOMER', 25) || '00010', 'DATA=NAME{30}Name'),
    ('ZZZZZZ_COPY', RPAD('CUSTOMER', 25) || '00020', 'DATA=AMOUNT{9,0,+}Amount')
ON CONFLICT DO NOTHING;

-- Twenty-five customers to list page by page.
INSERT INTO CUSTOMER (CODE, NAME, AMOUNT, Z_INSERT_TIME, Z_UPDATE_TIME)
SELECT 'C' || LPAD(N::TEXT, 5, '0'), 'Customer ' || N, N * 1000, CURRENT_TIMESTAMP, CURRENT_TIMESTAMP
FROM GENERATE_SERIES(1, 25) N
ON CONFLICT DO NOTHING;

-- A person for the login of a job run without menu_security=X: DEMO, password demo. The row is
-- "password check,security,permission,name", the check being the base64 SHA-256 of "DEMO:demo".
INSERT INTO ZZZZZZ_ETC_TABLE (SYSTEM_KEY1, SYSTEM_KEY2, SYSTEM_ETC) VALUES
    ('ZZZZZZ_PERSON', 'DEMO', ENCODE(SHA256(CONVERT_TO('DEMO:demo', 'UTF8')), 'base64') || ',PERSON,0001,Demo User')
ON CONFLICT DO NOTHING;
