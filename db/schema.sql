-- 日報登録閲覧画面のテーブル（列名は引用符なしで書く：PostgreSQL は英字を小文字にそろえる）
DROP TABLE IF EXISTS 日報データテーブル, 工数マスター, 工数詳細マスター, 工程マスター, 作業マスター, 作業詳細マスター,
                     訪問ランクマスター, 業務マスター, 社員マスター, システム情報マスター;

CREATE TABLE 社員マスター (
    社員ID      integer PRIMARY KEY,
    氏名        varchar(40) NOT NULL,
    退社日      date,
    権限コード  varchar(2) NOT NULL DEFAULT '0'       -- '1' は管理者
);

CREATE TABLE システム情報マスター (
    日付変更時刻 varchar(4)                           -- HHmm：業務日の始まる時刻
);

CREATE TABLE 工程マスター (
    工程ID  integer PRIMARY KEY,
    工程名  varchar(40) NOT NULL
);

CREATE TABLE 作業マスター (
    工程ID    integer NOT NULL REFERENCES 工程マスター,
    作業ID    integer NOT NULL,
    作業名    varchar(40) NOT NULL,
    判定区分  varchar(1) NOT NULL,                    -- '0' なし、'1' 作業指示書No 必須、'2' 訪問ランク必須
    PRIMARY KEY (工程ID, 作業ID)
);

CREATE TABLE 作業詳細マスター (
    工程ID      integer NOT NULL,
    作業ID      integer NOT NULL,
    作業詳細ID  integer NOT NULL,
    作業詳細名  varchar(40) NOT NULL,
    PRIMARY KEY (工程ID, 作業ID, 作業詳細ID),
    FOREIGN KEY (工程ID, 作業ID) REFERENCES 作業マスター
);

CREATE TABLE 訪問ランクマスター (
    訪問ランクID  integer PRIMARY KEY,
    訪問ランク名  varchar(20) NOT NULL
);

CREATE TABLE 業務マスター (
    業務ID          integer PRIMARY KEY,
    指示書NO        varchar(20),
    集計用指示書no  varchar(20),
    JOBname         varchar(60)
);

CREATE TABLE 日報データテーブル (
    工数ID        integer PRIMARY KEY,                -- 工数詳細マスター.工数詳細ID と同じ番号
    社員ID        integer NOT NULL,
    工程ID        integer NOT NULL,
    作業ID        integer NOT NULL,
    作業詳細ID    integer,
    作業指示書No  varchar(20),
    訪問ランクID  varchar(10),
    開始時刻      timestamp,
    終了時刻      timestamp,
    最終更新者    integer,
    最終更新日時  timestamp
);

CREATE TABLE 工数マスター (
    工数ID      integer PRIMARY KEY,
    社員ID      integer NOT NULL,
    日付        date NOT NULL,                         -- 業務日
    入力社員ID  integer,
    入力日      timestamp
);

CREATE TABLE 工数詳細マスター (
    工数詳細ID     integer PRIMARY KEY,
    工数ID         integer,
    業務ID         integer,
    業務詳細ID     integer,
    NO1            integer,
    区分１         varchar(40),
    NO2            integer,
    区分２         varchar(40),
    NO3            integer,
    区分３         varchar(40),
    NO4            integer,
    区分４         varchar(40),
    NO5            integer,
    区分５         varchar(40),
    備考           varchar(200),
    稼動_時        integer,
    稼動_分        integer,
    開始時間       timestamp,
    終了時間       timestamp,
    Minus調整時間  timestamp,
    Plus調整時間   timestamp,
    分類不可       boolean,
    チャージID     integer
);
