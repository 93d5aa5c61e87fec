create table tbl_state (id int, countryid int, state nvarchar(50));
create table tbl_city (id int, stateid int, city nvarchar(50));
insert into tbl_state values (1, 1, N'تهران'), (2, 1, N'فارس'), (3, 2, N'کابل');
insert into tbl_city values (1, 1, N'ری'), (2, 1, N'شمیرانات'), (3, 2, N'شیراز'), (4, 3, N'پغمان');
