-- Stand-ins for the Oracle built-ins that the library's own SQL uses.
-- UTL_RAW.CAST_TO_RAW(text): the text's bytes as a RAW (VARBINARY) value.
SET sql_mode=ORACLE;
DELIMITER $$
CREATE DATABASE IF NOT EXISTS UTL_RAW;
$$
CREATE OR REPLACE FUNCTION UTL_RAW.CAST_TO_RAW(p_text IN VARCHAR2) RETURN VARBINARY(32000) AS
BEGIN
  RETURN CAST(p_text AS BINARY);
END;
$$
