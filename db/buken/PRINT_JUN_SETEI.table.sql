-- 物件DB: 印刷順設定 (UdtPrintJunSeteiInf)
CREATE TABLE PRINT_JUN_SETEI (
    PRINT_JUN INT,
    SHORI_KBN INT
);
