-- 物件DB: 概要3 タイプ (UdtGaiyo3TypeInf の行)
CREATE TABLE GAIYO3_TYPE (
    TYPE_NO INT,
    TYPE_NM VARCHAR(255),
    TYPE_SU INT
);
