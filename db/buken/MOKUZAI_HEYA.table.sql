-- 物件DB: UdtMokuzaiHeyaInf
CREATE TABLE MOKUZAI_HEYA (
    HEYA_NO INT
);
