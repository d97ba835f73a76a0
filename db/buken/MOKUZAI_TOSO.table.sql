-- 物件DB: UdtMokuzaiTosoInf
CREATE TABLE MOKUZAI_TOSO (
    TOSO_NO INT
);
